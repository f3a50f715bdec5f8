/*
 * Grants a daily bonus: when today differs from the saved last-play date, it saves today, adds 3
 * lives, clears both share counters and shows a banner for 3 seconds.
 */
using UnityEngine;
using System;

public class DailyPanel : MonoBehaviour {
	public TweenScale dailyTween;
	void Start() {
		DateTime curDate = DateTime.Today;
		DateTime prevDate = DateTime.Parse(Data.self.LastPlayDate);
		if (curDate != prevDate) {
			Data.self.LastPlayDate = curDate.ToShortDateString();
			Data.self.Life += 3;
			Data.self.SinaShareCount = 0;
			Data.self.WeixinShareCount = 0;
			dailyTween.gameObject.SetActive(true);
			dailyTween.Play(true);
			Invoke("Disappear", 3);
		}
	}
	
	void Disappear() {
		dailyTween.gameObject.SetActive(false);
	}
}
