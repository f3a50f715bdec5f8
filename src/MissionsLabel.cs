/*
 * Shows the mission name for the current level whenever enabled.
 */
using UnityEngine;

public class MissionsLabel : MonoBehaviour {
	public UILabel missionLabel;
	public string[] missionNames;
	
	void OnEnable() {
		missionLabel.text = missionNames[Data.self.CurrentLevel];
	}
}
