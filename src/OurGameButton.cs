/*
 * On click, opens a store details page for the configured package name.
 */
using UnityEngine;

public class OurGameButton : MonoBehaviour {
	
	public string packageName;
	
	void OnClick(){
		if (string.IsNullOrEmpty(packageName)) {
			
			// Uses a fixed package name when none is set.
			packageName="com.obvanex.zhangfeirun";
		}
		Application.OpenURL("https://market.android.com/details?id="+packageName);
	}
}
