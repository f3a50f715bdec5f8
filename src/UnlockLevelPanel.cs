/*
 * Singleton panel that shows the unlock offer for a level and, on a successful purchase, records
 * the payment and unlocks that level.
 */
using UnityEngine;

public class UnlockLevelPanel : MonoBehaviour {

  public static UnlockLevelPanel self;
  public GameObject panel;

  public int currentLevel;

  public string buyItemName;

  void Awake () {
    self = this;
  }

  public void Show(int _level) {
    currentLevel = _level;
    panel.SetActive(true);
  }

  public void Dismiss() {
    panel.SetActive(false);
  }

  public void Buy() {
    Dismiss();
  }

	void OnBuySuccess(string msg) {
    // The analytics name uses currentLevel + 1, so level index 0 is reported as mission 1.
    MobclickAgent.pay(2, "buy_mission " + (currentLevel + 1), 1);
    Data.self.SetLevelUnlocked(currentLevel);
    panel.SetActive(false);
	}
}
