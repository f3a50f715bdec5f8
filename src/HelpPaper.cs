/*
 * Help sheet that hides itself when clicked.
 */
using UnityEngine;

public class HelpPaper : MonoBehaviour {
	void OnClick() {
		gameObject.SetActive(false);
	}
}
