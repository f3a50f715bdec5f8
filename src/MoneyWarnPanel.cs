/*
 * Warning popup; Close and GetCrystal both just hide it.
 */
using UnityEngine;

public class MoneyWarnPanel : MonoBehaviour {
	void Close() {
		gameObject.SetActive(false);
	}

	void GetCrystal() {
		gameObject.SetActive(false);
	}
}
