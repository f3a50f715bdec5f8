/*
 * Entering the trigger adds a treasure, plays the pickup sound and count-based effect, notifies
 * DeadFXController, then deactivates itself so it counts once.
 */
using UnityEngine;

public class TreasureTrigger : MonoBehaviour {
    private AudioSource treasureSound;

    private void OnTriggerEnter() {
        LevelController.self.treasureCount++;
        AudioPlayer.self.GetTreasure();
        AudioPlayer.self.TreasureEffect(LevelController.self.treasureCount);
        DeadFXController.self.OnEatTreasure();
        gameObject.SetActive(false);
    }
}
