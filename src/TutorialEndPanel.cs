/*
 * Reports the finished tutorial to analytics, and on return marks it done, resets to level 0 and
 * reopens the main panel.
 */
using UnityEngine;

public class TutorialEndPanel : MonoBehaviour {

  void OnEnable() {
    MobclickAgent.onFinishLevel("tutorial");
  }

  void ReturnToMain() {
    Data.self.Tutorial = true;
    Data.self.IsLevelMode = true;
    Data.self.CurrentLevel = 0;
    Player.self.Restart();
    gameObject.SetActive(false);
    PanelManager.self.mainPanel.SetActive(true);
  }
}
