/*
 * Runs the character-and-exchange screen, switching between a character page and an exchange page
 * and keeping the coin, treasure and life labels current through UpdateUI. OnBuy and OnBuyLife1–4
 * start a carrier payment. The shared OnBuySuccess callback then decides what the payment bought
 * from isCharacterPage, currentLockedCharacterIndex and buylifeCount, so those must be set before
 * Pay is called. The panel also moves the tutorial forward: step 2 shows the first mask, opening
 * the exchange page moves it to step 3, and a treasure exchange moves it to step 4.
 */
using UnityEngine;

public class ChoosePanel : MonoBehaviour {
	public static int currentCharacterIndex;
	public static int currentLockedCharacterIndex;
	public GameObject characterPage;
	public GameObject exchangePage;
	public GameObject characterTabLight;						// 角色页卡选中的光亮使用的对象
	public GameObject exchangeTabLight;							// 兑换页卡选中的光亮使用的对象
	public UITweener characterTabTween;
	public UITweener exchangeTabTween;
	private int[] smsPrice = new int[] {0, 2, 2, 4};						// 短信购买人物的价格
	private int[] otherPrice = new int[] {0, 2, 4, 10};					// 购物角色需要的价格
	private string[] smsChargeId = new string[] {"000", "001", "002", "003"};
	public int moneyToLife;												// 花费多少个硬币换一个生命
	public int treasureToLife;											// 花费多少双鞋换一个生命
	public UILabel zhangfeiLabel;
	public UILabel xiaoqiaoLabel;
	public UILabel diaochanLabel;
	public UILabel moneyLabel;
	public UILabel treasureLabel;
	public UILabel lifeLabel;
	public UIPlayTween lifeAddTween;
	public UILabel lifeAddLabel;
	public string[] characterName;
	public GameObject smsPage;											// 短信充值页面
	public GameObject otherPage;										// 非短信充值页面
	private bool isCharacterPage;
	private int buylifeCount;												// 购买时增加的生命数量
	private int sendLifeCount;												// 购买角色时赠送的生命数量
	public GameObject maskPlane1;											// 第一次进入需要遮罩
	public GameObject maskPlane2;											// 第二次进入需要遮罩的平面
	
	void Awake() {
		// Fills the N and R placeholders in each character label with fixed digits. This runs in
		// Awake, once per instance, so later enables don't apply it again.
		zhangfeiLabel.text = zhangfeiLabel.text.Replace("N", "2").Replace("R", "2");
		xiaoqiaoLabel.text = xiaoqiaoLabel.text.Replace("N", "2").Replace("R", "2");
		diaochanLabel.text = diaochanLabel.text.Replace("N", "4").Replace("R", "5");
	}
	
	void OnEnable() {
		InitCharacterPage();
		GameManager.self.InitCharacter();
		lifeAddTween.gameObject.SetActive(false);
		
		if (Data.self.TutorialStep == 2) {
			// During tutorial step 2 the player is topped up to at least 30 treasure, so the
			// guided exchange has something to spend.
			if (Data.self.Treasure < 30) {
				Data.self.Treasure = 30;
			}
			maskPlane1.SetActive(true);
			maskPlane2.SetActive(false);
		}
		UpdateUI();
		// Subscribing here and unsubscribing in OnDisable keeps at most one handler from this
		// panel on the static event while it is shown.
		MobileMMAgent.paySuccess += OnBuySuccess;
		otherPage.SetActive(false);
		smsPage.SetActive(true);
	}

	void OnDisable() {
		MobileMMAgent.paySuccess -= OnBuySuccess;
		// Ends whichever analytics page is open, matching the onPageStart made by
		// InitCharacterPage or ShowExchangePage.
		if (characterPage.activeSelf) {
			MobclickAgent.onPageEnd("character page");
		} else {
			MobclickAgent.onPageEnd("exchange page");
		}
	}

	void InitCharacterPage() {
		isCharacterPage = true;
		characterPage.SetActive(true);
		exchangePage.SetActive(false);
		characterTabLight.SetActive(true);
		characterTabTween.enabled = true;
		exchangeTabLight.SetActive(false);
		exchangeTabTween.enabled = false;
		MobclickAgent.onPageStart("character page");
	}
	
	public void ShowCharacterPage() {
		// The early return stops a second onPageStart for a page that is already showing.
		if (characterPage.activeSelf)
			return;
		MobclickAgent.onPageEnd("exchange page");
		
		InitCharacterPage();
		UpdateUI();
	}
	
	public void ShowExchangePage() {
		if (exchangePage.activeSelf)
			return;
		if (Data.self.TutorialStep == 2) {
			maskPlane1.SetActive(false);
			maskPlane2.SetActive(true);
			Data.self.TutorialStep = 3;
			if (Data.self.Treasure < 30) {
				Data.self.Treasure = 30;
			}
		}
		
		isCharacterPage = false;
		exchangePage.SetActive(true);
		characterPage.SetActive(false);
		characterTabLight.SetActive(false);
		characterTabTween.enabled = false;
		exchangeTabLight.SetActive(true);
		exchangeTabTween.enabled = true;
		MobclickAgent.onPageEnd("character page");
		MobclickAgent.onPageStart("exchange page");
		UpdateUI();
	}

	// 充值和直接购买购买使用相同的过程
	public void OnBuy() {
		string chargeID = "YOUR_MM_PAYCODE_05";
		// sendLifeCount is only set for indices 1–3; any other index leaves the value from an
		// earlier call, which OnBuySuccess will add.
		switch (currentLockedCharacterIndex) {
		case 1:
			chargeID = "YOUR_MM_PAYCODE_05";
			sendLifeCount = 2;
			break;
		case 2:
			chargeID = "YOUR_MM_PAYCODE_06";
			sendLifeCount = 2;
			break;
		case 3:
			chargeID = "YOUR_MM_PAYCODE_07";
			sendLifeCount = 5;
			break;
		}
		
		MobileMMAgent.self.Pay(chargeID);
	}
	
	void OnBuySuccess(string msg) {
		// Which purchase succeeded is inferred from the visible page, not from the payment
		// message.
		if (isCharacterPage) {
			switch (currentLockedCharacterIndex) {
			case 1:
				MobclickAgent.pay(2, "buy_zhangfei", 1);
				break;
			case 2:
				MobclickAgent.pay(2, "buy_xiaoqiao", 1);
				break;
			case 3:
				MobclickAgent.pay(4, "buy_diaochan", 1);
				break;
			}
			Data.self.Life += sendLifeCount;
			Data.self.CharacterIndex = currentLockedCharacterIndex;
			Data.self.SetCharacterUnlocked(currentLockedCharacterIndex);
		} else {
			switch (buylifeCount) {
			case 30:
				MobclickAgent.pay(10, "buy_resurrect*30", 1);
				break;
			case 60:
				MobclickAgent.pay(20, "buy_resurrect*60", 1);
				break;
			case 160:
				MobclickAgent.pay(50, "buy_resurrect*160", 1);
				break;
			case 320:
				MobclickAgent.pay(100, "buy_resurrect*320", 1);
				break;
			}
			// Example: OnBuyLife2 sets 5, so success adds 5 lives and shows "复活+ 5". Resetting to
			// 0 afterward keeps a later callback from granting the same count again.
			Data.self.Life += buylifeCount;
			lifeAddLabel.text = "复活+ " + buylifeCount;
			lifeAddTween.Play(true);
			UpdateUI();
			buylifeCount = 0;
		}
	}

	public void OnBuyLife1() {
		buylifeCount = 2;
		MobileMMAgent.self.Pay("YOUR_MM_PAYCODE_02");
	}
	
	public void OnBuyLife2() {
		buylifeCount = 5;
		MobileMMAgent.self.Pay("YOUR_MM_PAYCODE_03");
	}
	
	public void OnBuyLife3() {
		buylifeCount = 12;
		MobileMMAgent.self.Pay("YOUR_MM_PAYCODE_04");
	}
	
	public void OnBuyLife4() {
		buylifeCount = 12;
		MobileMMAgent.self.Pay("YOUR_MM_PAYCODE_04");
	}
	
	// 购买生命兑换需要的金币和宝物在两个页卡都能使用
	public void MoneyBuyLife() {
		// Spends moneyToLife coins for one life; nothing is deducted when the balance is short.
		if (Data.self.Coin >= moneyToLife) {
			Data.self.Coin -= moneyToLife;
			Data.self.Life++;
			lifeAddLabel.text = "复活+ 1";
			lifeAddTween.Play(true);
			UpdateUI();
		} else {
			lifeAddLabel.text = "宝物数量不够";
			lifeAddTween.Play(true);
		}
	}
	
	public void TreasureBuyLife() {
		if (Data.self.Treasure >= treasureToLife) {
			// The first treasure exchange in the tutorial ends step 3 and removes the second mask.
			if (Data.self.TutorialStep == 3) {
				Data.self.TutorialStep = 4;
				maskPlane2.SetActive(false);
			}
			Data.self.Treasure -= treasureToLife;
			Data.self.Life++;
			lifeAddLabel.text = "复活+ 1";
			lifeAddTween.Play(true);
			UpdateUI();
			MobclickAgent.onEvent("treasure to life");
		} else {
			lifeAddLabel.text = "宝物数量不够";
			lifeAddTween.Play(true);
		}
		
	}
	
	void UpdateUI() {
		moneyLabel.text = string.Empty + Data.self.Coin;
		treasureLabel.text = string.Empty + Data.self.Treasure;
		lifeLabel.text = "X " + Data.self.Life;
	}
}
