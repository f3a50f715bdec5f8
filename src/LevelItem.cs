/*
 * One selectable level button. Its level number comes from the object's name, and it adds a lock
 * icon if that level was locked at Awake. On enable it scrolls the list to the current level and
 * fills the star bar. While enabled it hides the lock when a level event reports an unlock.
 * Clicking an unlocked level selects it; clicking a locked one opens the unlock panel.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour {
	int level;
	public UISprite bgSprite;
	public UISprite starSprite;
	public GameObject lockIcon;
	GameObject lockObj;
	ChallengePanel challengePanel;
	
	void Awake() {
		// The object name must be an integer string, or int.Parse throws.
		level = int.Parse(name);
		challengePanel = transform.parent.parent.GetComponent<ChallengePanel>();
		if (!Data.self.IsLevelUnlocked(level)) {
			// A lock is only created for levels locked at Awake, so UpdateUI can hide it later but
			// never adds one.
			lockObj = (GameObject)Object.Instantiate(lockIcon, Vector3.zero, Quaternion.identity);
			lockObj.transform.parent = transform;
			lockObj.transform.localPosition = Vector3.zero;
			lockObj.transform.localRotation = Quaternion.identity;
			lockObj.transform.localScale = Vector3.one;
			lockObj.SetActive(true);
		}
	}
	
	void OnEnable() {
		if (Data.self.CurrentLevel == level) {
			challengePanel.selectedFollow.target = transform;
			
			Vector3 pos = transform.parent.localPosition;
			// Integer division puts two levels on each row 500 units apart. Example: level 5 gives
			// 483 + 2 * 500 = 1483.
			pos.y = 483 + level / 2 * 500;
			
			SpringPanel.Begin(transform.parent.gameObject, pos, 13);
		}
		// Each star fills 0.2, so 5 stars fill the bar.
		starSprite.fillAmount = 0.2f * Data.self.GetLevelStar(level);
		UpdateUI();
		Data.levelEvent += UpdateUI;
	}
	
	void OnDisable() {
		Data.levelEvent -= UpdateUI;
	}
	
	void UpdateUI() {
		if (lockObj != null)
			lockObj.SetActive(!Data.self.IsLevelUnlocked(level));
	}
	
	void OnClick() {
		if (!Data.self.IsLevelUnlocked(level)) {
			UnlockLevelPanel.self.Show(level);
			return ;
		}
		challengePanel.selectedFollow.target = transform;
		Data.self.CurrentLevel = level;
	}
	
	void OnDrawGizmos() {
		// In the editor, fills missing sprite references from the named child objects.
		if (bgSprite == null) {
			bgSprite = transform.FindChild("mission_BG").GetComponent<UISprite>();
		}
		if (starSprite == null) {
			starSprite = transform.FindChild("UI_levels/UI_levels").GetComponent<UISprite>();
		}
	}
}
