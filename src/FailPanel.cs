/*
 * Fail screen shown at the end of a run. On enable it shows the run's coins, distance and score.
 * Its actions restart via the choose panel, return to the main panel after a mission check and
 * road recycling, or share a rotating message on Android.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {
	public UILabel scoreLabel;
	public UILabel distanceLabel;
	public UILabel crystalLabel;
	
	private int preMessageIndex;
	
	void OnEnable() {
		crystalLabel.text = string.Empty + Player.self.attribute.CurCoin;
		// Distance and score are cast to int, so fractions are truncated, not rounded.
		distanceLabel.text = string.Empty + (int)Player.self.attribute.CurDistance;
		scoreLabel.text = string.Empty + (int)Player.self.attribute.CurScore;
	}

	void ClickRestart(){
		Player.self.Restart();
		PanelManager.self.failPanel.SetActive(false);
		PanelManager.self.choosePanel.SetActive(true);
	}
	
	void ReturnToMain() {
		Player.self.checkMission();
		Player.self.Restart();
		gameObject.SetActive(false);
		PanelManager.self.mainPanel.SetActive(true);
		MapManager.self.RecycleRoads();
	}

	void AndroidShare() {
		SocialManager.AndroidShare("Tinybee Dash : Christmas", ShareMessage());
	}

	/// <summary>
	/// Logs a share error if one is given, otherwise logs the result object.
	/// </summary>
	void completionHandler(string error, object result){
		if (error != null){
			Debug.LogError(error);
		} else {
			ResultLogger.logObject(result);
		}
	}
	
	string ShareMessage() {
		int index = preMessageIndex;
		// Draws indices from 0 to 6 until one differs from the previous message. preMessageIndex
		// starts at 0, so the first share is never message 0.
		while (index == preMessageIndex) {
			index = Random.Range(0, 7);
		}
		preMessageIndex = index;
		switch (index) {
		case 0:
			return "Tinybee Dash : Life is an attitude, no one can stop me from my treasure, I am nearer.";
		case 1:
			return "Tinybee Dash : Once upon a time, a incredible treasure come to me, but I let it go. If I have a chance again, I will catch it.";
		case 2:
			return "Tinybee Dash : The worst thing in world is playing a game alone.";
		case 3:
			return "Tinybee Dash : An hour game a day gain positive energy in life.";
		case 4:
			return "Tinybee Dash : Friendship doubles your joys, and divides your sorrows.";
		case 5:
			return "Tinybee Dash : Life doesn't have to be perfect, but to be wonderful";
		default:
			// Index 6 lands here and puts the current score, truncated, into the text.
			return "Tinybee Dash : " + (int)Player.self.attribute.CurScore + "? Oh, no, I would run better. But I have no enough revive props.";
		}
	}
}
