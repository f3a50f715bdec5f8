/*
 * Spins around the local up axis at rotSpeed, scaled by frame time.
 */
using UnityEngine;

public class Rotate1 : MonoBehaviour {
    public float rotSpeed = 1;

    private void Update() {
        transform.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
    }
}
