/*
 * Options screen. On enable it loads the saved volumes, sensitivity, control scheme and language
 * into its widgets. Its handlers write changes straight back to Data. Control 0 is swipe and 1 is
 * acceleration; language 0 is Chinese and 1 is English.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour {
	public UISlider musicSilder;
	public UISlider effectSlider;
	public UISlider sensitiveSlider;
	public GameObject swipeChooseIcon;
	public GameObject accelerationChooseIcon;
	public GameObject chineseChooseIcon;
	public GameObject englishChooseIcon;
	public GameObject storyPrefab;
	
	void OpenHomeWeb() {
		Application.OpenURL("http://www.fenxygame.com");
	}
	
	void OnEnable() {
		musicSilder.value = Data.self.MusicVolumn;
		effectSlider.value = Data.self.EffectVolumn;
		sensitiveSlider.value = Data.self.Sensitive;
		swipeChooseIcon.SetActive(Data.self.CurrentControl == 0);
		accelerationChooseIcon.SetActive(Data.self.CurrentControl == 1);
		englishChooseIcon.SetActive(Data.self.CurrentLanguage == 1);
		chineseChooseIcon.SetActive(Data.self.CurrentLanguage == 0);
	}
	
	public void OnSensitiveChange() {
		// The slider value is clamped to 0.1–1. Example: a slider at 0 stores 0.1.
		Data.self.Sensitive = Mathf.Clamp(UIProgressBar.current.value, 0.1f, 1f);
	}
	
	public void OnEffectChange() {
		Data.self.EffectVolumn = UIProgressBar.current.value;
		// Effect volume is applied to NGUI sounds right away, while music volume is only stored
		// here.
		NGUITools.soundVolume = UIProgressBar.current.value;
	}
	
	public void OnMusicChange() {
		Data.self.MusicVolumn = UIProgressBar.current.value;
	}
	
	void ChooseSwipe() {
		Data.self.CurrentControl = 0;
		swipeChooseIcon.SetActive(true);
		accelerationChooseIcon.SetActive(false);
	}
	
	void ChooseAcceleration() {
		Data.self.CurrentControl = 1;
		swipeChooseIcon.SetActive(false);
		accelerationChooseIcon.SetActive(true);
	}
	
	void ChooseEnglish() {
		Data.self.CurrentLanguage = 1;
		englishChooseIcon.SetActive(true);
		chineseChooseIcon.SetActive(false);
	}
	
	void ChooseChinese() {
		Data.self.CurrentLanguage = 0;
		englishChooseIcon.SetActive(false);
		chineseChooseIcon.SetActive(true);
	}

	void Back() {
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
	}
	
	public void ShowStory(){
		// The story prefab is spawned beside this panel at unit scale and centred.
		GameObject panel = (GameObject)GameObject.Instantiate(storyPrefab);
		panel.transform.parent = transform.parent;
		panel.transform.localScale = Vector3.one;
		panel.transform.localPosition = Vector3.zero;
		panel.SetActive(true);
	}
}
