/*
 * Spins the object around its local up axis at a speed rerolled between 4 and 6 on every enable,
 * scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
    private float rotSpeed;
    private Transform tr;

    private void Awake() {
        tr = transform;
    }

    private void Update() {
        tr.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
    }

    private void OnEnable() {
        rotSpeed = Random.Range(4f, 6f);
    }
}
