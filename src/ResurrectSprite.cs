/*
 * Flies this object from one transform to another when it is enabled, then hides it and grants a
 * life through AudioPlayer.
 */
using UnityEngine;
using System.Collections;

public class ResurrectSprite : MonoBehaviour {

  public Transform fromTrans;
  public Transform toTrans;
  public float speed = 0.5f;

	void OnEnable() {
    StartCoroutine(Move());
	}

  IEnumerator Move() {
    float time = 0.0f;
    while (time <= 1.0f) {
      // At the default speed of 0.5, time passes 1 after about 2 seconds and the loop ends.
      time += speed * Time.deltaTime;
      transform.position = Vector3.Lerp(fromTrans.position, toTrans.position, time);
      yield return 1;
    }
    gameObject.SetActive(false);
    AudioPlayer.self.RewardLife();
  }
}
