/*
 * Redeems gift codes. OnRedeem shows a loading indicator and sends the typed code to the server.
 * OnRedeemOver receives the server's result code, maps it to a message, grants 100 treasure on
 * success, logs an analytics event, then dismisses loading and shows the result for three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GiftPanel : MonoBehaviour {
	public static GiftPanel self;
	public UILabel codeLabel;
	public GameObject resultDialog;
	public UILabel resultLabel;
	public string redeemSuccess;
	public string redeemUsed;
	public string redeemErrorCode;
	public string redeemUnknownError;

	static Dictionary<string,int> bx; 
	
	void Awake() {
		// The static reference lets code outside this panel call it, such as OnRedeemOver.
		self = this;
	}
	
	void OnEnable() {
		codeLabel.text = string.Empty;
		resultDialog.SetActive(false);
		MobclickAgent.onPageStart("gift page");
	}
	
	void OnDisable() {
		MobclickAgent.onPageEnd("gift page");
	}
	
	public void OnRedeem() {
		LoadingPanel.self.ShowLoading();
		ServerUtil.self.ConsumeGift(codeLabel.text); 
	}

	public void OnRedeemOver(string code) {
		// Any code other than the three listed, including null, shows the unknown-error text.
		switch (code) {
		case "210001":
			resultLabel.text = redeemSuccess;
			Data.self.Treasure += 100;
			break;
		case "210002":
			resultLabel.text = redeemUsed;
			break;
		case "210003":
			resultLabel.text = redeemErrorCode;
			break;
		default:
			resultLabel.text = redeemUnknownError;
			break;
		}
		Dictionary<string,string> dict = new Dictionary<string,string>();
		dict.Add("code", code);
		dict.Add("channel", "YOUR_CHANNEL_ID");
		MobclickAgent.onEvent("redeem", dict);
		LoadingPanel.self.Dismiss();
		ShowResult();
	}
	
	public void ShowResult(){
		StartCoroutine(ExecuteShowResult());
	}
	
	IEnumerator ExecuteShowResult(){
		resultDialog.SetActive(true);
		// If the panel is disabled during the wait, the coroutine stops, but OnEnable hides the
		// dialog again.
		yield return new WaitForSeconds(3f);
		resultDialog.SetActive(false);
	}
}
