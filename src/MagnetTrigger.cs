/*
 * Entering the trigger starts magnet mode, plays the "trigger skill" sound found in Awake, then
 * deactivates itself.
 */
using UnityEngine;

public class MagnetTrigger : MonoBehaviour {
    private AudioSource skillAudio;

    private void Awake() {
        skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter() {
        Player.self.activeMagnetMode();
        skillAudio.Play();
        gameObject.SetActive(false);
    }
}
