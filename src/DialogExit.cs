/*
 * Quit-run dialog: Confirm adds this run's treasure and consumed resurrections to the saved
 * totals, restarts the player and shows the main panel.
 */
using UnityEngine;

public class DialogExit : MonoBehaviour {
	void Cancel() {
		gameObject.SetActive(false);
	}

	void Confirm() {
		Data.self.TotalTreasure += LevelController.self.treasureCount;
		Data.self.TotalResurrect += Player.self.attribute.resurrectConsumed;
		
		gameObject.SetActive(false);
		Player.self.Restart();
		PanelManager.self.failPanel.SetActive(false);
		PanelManager.self.pausePanel.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
	}
}
