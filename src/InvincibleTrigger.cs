/*
 * Entering the trigger starts invincible mode, plays the "trigger skill" sound found in Awake,
 * then deactivates itself.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {
    private AudioSource skillAudio;

    private void Awake() {
        skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter() {
        Player.self.activeInvincibleMode();
        skillAudio.Play();
        gameObject.SetActive(false);
    }
}
