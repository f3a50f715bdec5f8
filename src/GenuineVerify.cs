/*
 * Opens this game's listing in the Android market app.
 */
using UnityEngine;

public class GenuineVerify : MonoBehaviour {
	void DownloadGenuine() {
		Application.OpenURL("market://details?id=com.melmelin.tinybeechristmas");
	}
}
