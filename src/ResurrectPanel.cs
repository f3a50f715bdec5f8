/*
 * Runs the death screen, where the player can spend a life to continue, buy more lives, restart,
 * go back to the menu or share a screenshot. Update keeps the life label and the buy/again buttons
 * in line with Data.self.Life every frame, so lives added by OnBuySuccess appear without other
 * calls. Revive hands control back to the current mode's running panel and to Player.Revive.
 */
using UnityEngine;

public class ResurrectPanel : MonoBehaviour {

    public UILabel resurrectCoinLabel;
    public GameObject buyButton;
    public GameObject againButton;
    public string buyItemName;
    public GameObject sharePanel;  // pop up when click share button in gameover panel


    void OnEnable()
    {
        buyButton.SetActive(false);
        againButton.SetActive(true);
        // The handler is removed again in OnDisable, so a paySuccess event adds lives only while
        // this screen is enabled.
        MobileMMAgent.paySuccess += OnBuySuccess;
    }

    void OnDisable()
    {
        MobileMMAgent.paySuccess -= OnBuySuccess;
    }

    void Update()
    {
        resurrectCoinLabel.text = "x" + Data.self.Life;
        // For example, Life 0 shows the buy button and hides the again button; Life 1 does the
        // opposite.
        buyButton.SetActive(Data.self.Life <= 0);
        againButton.SetActive(!buyButton.activeSelf);
    }

    public void Revive()
    {
        // With no lives left, Revive does nothing and buying is the only way on.
        if (Data.self.Life < 1)
            return;
        Data.self.Life--;
        if (Data.self.IsLevelMode)
            PanelManager.self.challengeRunningPanel.SetActive(true);
        else
            PanelManager.self.runningPanel.SetActive(true);
        Player.self.Revive();
        gameObject.SetActive(false);
    }

    public void Buy()
    {
        MobileMMAgent.self.Pay("PAYCODE_PLACEHOLDER");
    }

    private void OnBuySuccess(string msg)
    {
        MobclickAgent.pay(2.0, "buy_resurrect", 1);
        Data.self.Life += 2;
    }

    public void ReturnToMain()
    {
        // The run's treasure and resurrection counts are added to the lifetime totals before the
        // player is restarted.
        Data.self.TotalTreasure += LevelController.self.treasureCount;
        Data.self.TotalResurrect += Player.self.attribute.resurrectConsumed;
        Player.self.Restart();
        gameObject.SetActive(false);
        PanelManager.self.mainPanel.SetActive(true);
        MapManager.self.RecycleRoads();
    }

    public void Restart()
    {
        Data.self.TotalTreasure += LevelController.self.treasureCount;
        Data.self.TotalResurrect += Player.self.attribute.resurrectConsumed;
        gameObject.SetActive(false);
        Player.self.Restart();
        // The old roads are recycled before the attributes are reset and new roads are built, so a
        // new run starts without going through the menu.
        MapManager.self.RecycleRoads();
        Player.self.attribute.ResetAttribute();
        MapManager.self.StartInitRoads();
    }

    public void OnShare()
    {
        // The share waits for the picture that it reads.
        Application.CaptureScreenshot("capture.png");
        // Makes a copy of the share prefab as a sibling of this panel, with its local transform
        // reset so it sits at the parent's origin at unit scale.
        GameObject sharePanelObj = (GameObject)Instantiate(sharePanel);
        sharePanelObj.transform.parent = transform.parent;
        sharePanelObj.transform.localPosition = Vector3.zero;
        sharePanelObj.transform.localRotation = Quaternion.identity;
        sharePanelObj.transform.localScale = Vector3.one;
        sharePanelObj.SetActive(true);

    }
}
