/*
 * When a collider enters while Player.self.magnetLastTime is positive, the parent transform is
 * pulled toward the player each frame until re-enabled.
 */
using UnityEngine;

public class CoinMove : MonoBehaviour {
    private bool actived;
    private float startTime;
    private Transform tr;

    private void Awake() {
        tr = transform.parent;
    }

    private void OnEnable() {
        actived = false;
    }

    private void Update() {
        if (!actived) { return; }

        // The factor rises five per second, reaching 1, the player's position, after 0.2 s.
        startTime += Time.deltaTime * 5;
        tr.position = Vector3.Lerp(tr.position, Player.self.transform.position, startTime);
    }

    private void OnTriggerEnter() {
        if (Player.self.magnetLastTime <= 0) { return; }

        actived = true;
        startTime = 0;
    }
}
