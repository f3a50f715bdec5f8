/*
 * Turns the object about its forward axis at a rate rerolled between 0.3 and 0.7 on every enable.
 */
using UnityEngine;

public class SkillRotate : MonoBehaviour {
    private float rotSpeed;
    private Transform tr;

    private void Awake() {
        tr = transform;
    }

    private void Update() {
        tr.RotateAround(transform.forward, Time.deltaTime * rotSpeed);
    }

    private void OnEnable() {
        rotSpeed = Random.Range(.3f, .7f);
    }
}
