using UnityEngine;

public class CoinTrigger : MonoBehaviour {
    private void OnTriggerEnter() {
        // The running panel only shows the flying coin; the coin itself is counted here.
        Player.self.attribute.CurCoin++;
        RunningPanel.self.EatCoin();
        gameObject.SetActive(false);
    }
}
