/*
 * Panel whose Back action hides it and shows the main panel.
 */
using UnityEngine;

public class OurGamePanel : MonoBehaviour {
	void Back() {
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
	}
}
