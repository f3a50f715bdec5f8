/*
 * Opens the configured url when this object receives OnClick.
 */
using UnityEngine;

public class IphoneGameButton : MonoBehaviour {
	
	public string url;
	
	void OnClick(){
		Application.OpenURL (url);
	}
}
