/*
 * On enable, sets the attached sprite to the head icon at the saved character index, which must be
 * 0 to 3.
 */
using UnityEngine;

public class HeadUpdate : MonoBehaviour {
	public string[] icons = new string[] {"UI_hud_head_daqiao", "UI_hud_head", "UI_hud_head_xiaoqiao", "UI_hud_head_diaochan"};
	void OnEnable() {
		UISprite sp = GetComponent<UISprite>();
		sp.spriteName = icons[Data.self.CharacterIndex];
	}
}
