/*
 * Keeps a static reference to the most recently awakened instance so other code can show or hide
 * its loading dialog.
 */
using UnityEngine;

public class LoadingPanel : MonoBehaviour {
	
	public static LoadingPanel self;
	
	public GameObject loadingDialog;

	// Use this for initialization
	void Awake () {
		self = this;
		// The dialog starts hidden until ShowLoading is called.
		loadingDialog.SetActive (false);
	}
	
	public void ShowLoading(){
		
		loadingDialog.SetActive (true);
	}
	
	public void Dismiss(){
		loadingDialog.SetActive (false);
	}
}
