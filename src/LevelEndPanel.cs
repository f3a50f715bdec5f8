/*
 * End-of-level screen. On enable it shows treasure out of 10 and sets button visibility, then a
 * coroutine reveals the earned stars one by one. Once all levels have at least one star, it spawns
 * the completion panel a single time. Its actions capture a share screenshot, replay the level,
 * advance to the next level or return to the main panel.
 */
using UnityEngine;
using System.Collections;

public class LevelEndPanel : MonoBehaviour {
	public UILabel treasureLabel;
	public GameObject restartButton;
	public GameObject nextButton;
	public GameObject shareButton;
	public UIPlayTween[] starAnis;
	public GameObject completePanel;
	public GameObject sharePanel;
	
	void OnEnable() {
		treasureLabel.text = LevelController.self.treasureCount + "/10";
		restartButton.SetActive(true);
		nextButton.SetActive(true);
		// When Data.self.Tutorial is false, both restart and next are hidden.
		if (!Data.self.Tutorial) {
			restartButton.SetActive(false);
			nextButton.SetActive(false);
		}
		// There is no next button on the last level in levelNames.
		if (Data.self.CurrentLevel == GameManager.self.levelNames.Length - 1) {
			nextButton.SetActive(false);
		}
		
		StartCoroutine(ExecuteShowStar());
	}
	
	IEnumerator ExecuteShowStar() {
		// hide the star first
		for (int i = 0; i < starAnis.Length; i++) {
			starAnis[i].gameObject.SetActive(false);
		}
		
		int tick = 0;
		// levelStar must not exceed starAnis.Length. Example: 3 stars play at 0.2 s intervals, so
		// the reveal takes about 0.6 s.
		while (tick < LevelController.self.levelStar) {
			starAnis[tick].Play(true);
			starAnis[tick].audio.Play();
			tick++;
			yield return new WaitForSeconds(0.2f);
		}
		
		// 在所有星星都产生之后检查是否显示‘通关’提示动画
		if (!Data.self.IsAllCompleteShowed) {
			bool allComplete = true;
			for (int i = 0; i < GameManager.self.levelNames.Length; i++) {
				// One level with zero stars is enough to skip the panel. IsAllCompleteShowed makes
				// sure it only ever appears once.
				if (Data.self.GetLevelStar(i) < 1) {
					allComplete = false;
					break;
				}
			}
			
			if (allComplete) {
				GameObject panel = (GameObject)GameObject.Instantiate(completePanel);
				// The spawned panel is parented beside this one and its local transform is reset
				// so it sits centred at unit scale.
				panel.transform.parent = transform.parent;
				panel.transform.localPosition = Vector3.zero;
				panel.transform.localRotation = Quaternion.identity;
				panel.transform.localScale = Vector3.one;
				panel.SetActive(true);
				Data.self.IsAllCompleteShowed = true;
			}
		}
	}
	
	public void OnShare() {
		// Unity writes the screenshot at the end of the frame, under the given file name.
		Application.CaptureScreenshot("share_success.jpg");
		GameObject panel = (GameObject)GameObject.Instantiate(sharePanel);
		panel.transform.parent = transform.parent;
		panel.transform.localPosition = Vector3.zero;
		panel.transform.localRotation = Quaternion.identity;
		panel.transform.localScale = Vector3.one;
		panel.SetActive(true);
	}
	
	public void Restart() {
		Player.self.Restart();
		PanelManager.self.levelEndPanel.SetActive(false);
		PanelManager.self.StartChallenge();
		AudioPlayer.self.GameMusic();
	}
	
	public void NextLevel() {
		int level = Data.self.CurrentLevel;
		// Clamp holds the index at the last level. Example: with 10 levels, advancing from 9 stays
		// at 9.
		Data.self.CurrentLevel = Mathf.Clamp(level + 1, 0, GameManager.self.levelNames.Length - 1);
		Player.self.Restart();
		PanelManager.self.levelEndPanel.SetActive(false);
		PanelManager.self.StartChallenge();
		AudioPlayer.self.GameMusic();
	}
	
	public void ReturnToMain() {
		Player.self.Restart();
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
	}
}
