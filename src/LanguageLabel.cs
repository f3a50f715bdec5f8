/*
 * Shows the English label when the language is 1 and the Chinese label when it is 0. It refreshes
 * on enable, on Start and on each language event while enabled.
 */
using UnityEngine;

public class LanguageLabel : MonoBehaviour {
	public GameObject enLabel;
	public GameObject cnLabel;
	
	void Start() {
		OnUpdate(Data.self.CurrentLanguage);
	}
	
	void OnEnable() {
		Data.languageEvent += OnUpdate;
		// Data.self may not exist yet on the first enable; Start applies the language then.
		if (Data.self)
			OnUpdate(Data.self.CurrentLanguage);
	}
	
	void OnDisable() {
		Data.languageEvent -= OnUpdate;
	}
	
	void OnUpdate(int val) {
		enLabel.SetActive(val == 1);
		cnLabel.SetActive(val == 0);
	}
}
