/*
 * Entering the trigger calls Dead(false) unless the player is already dead.
 */
using UnityEngine;

public class FallTrigger : MonoBehaviour {
    private void OnTriggerEnter() {
        if (Player.self.gameState == GameState.dead) { return; }

        Player.self.Dead(false);
    }
}
