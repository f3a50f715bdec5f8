/*
 * Entering the trigger calls Dead(false) unless at least one treasure was collected.
 */
using UnityEngine;

public class TreasureCheckTrigger : MonoBehaviour {
	void OnTriggerEnter () {
        if (LevelController.self.treasureCount < 1) {
            Player.self.Dead(false);
        }
	}
}
