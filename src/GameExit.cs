/*
 * Quit-confirmation dialog: Escape or Cancel hides it, Confirm reports an analytics pause and
 * quits.
 */
using UnityEngine;

public class GameExit : MonoBehaviour {
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Cancel();
		}
	}
	
	public void Show() {
		gameObject.SetActive(true);
	}

	void Cancel() {
		gameObject.SetActive(false);
	}
	
	void Confirm() {
		MobclickAgent.onPause();
		Application.Quit();
	}
}
