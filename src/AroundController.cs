/*
 * Entering the trigger copies shift (default -80) into smoothfollow.self.targetShift.
 */
using UnityEngine;

public class AroundController : MonoBehaviour {
    public float shift = -80;

    private void OnTriggerEnter () {
        smoothfollow.self.targetShift = shift;
	}
}
