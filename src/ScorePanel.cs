/*
 * Fills the statistics screen from Data.self each time it is enabled, and reports its visible time
 * with MobclickAgent page start and end calls. Back returns to PanelManager's main panel.
 */
using UnityEngine;

public class ScorePanel : MonoBehaviour
{
    public UILabel maxScoreLabel;
    public UILabel maxCoinLabel;
    public UILabel maxDistanceLabel;
    public UILabel totalCoinLabel;
    public UILabel totalDistanceLabel;
    public UILabel totalPlayTime;
    public UILabel completeMissionCountLabel;
    public UILabel totalResurrectCountLabel;
    public UILabel totalTreasureCountLabel;
    public UILabel moneyLabel;
    public UILabel treasureLabel;


    void OnEnable()
    {
        maxScoreLabel.text = "" + Data.self.MaxScore;
        maxCoinLabel.text = "" + Data.self.MaxCoin;
        maxDistanceLabel.text = "" + Data.self.MaxDistance;
        totalCoinLabel.text = "" + Data.self.TotalCoin;
        totalDistanceLabel.text = "" + Data.self.TotalDistance;
        totalPlayTime.text = "" + Data.self.PlayTime;
        moneyLabel.text = "" + Data.self.Coin;
        treasureLabel.text = "" + Data.self.Treasure;

        int count = 0;
        // A mission counts as complete when its level has at least one star; for example, stars 3,
        // 0 and 1 across three levels give 2.
        for (int i = 0; i < GameManager.self.levelNames.Length; i++)
        {
            if (Data.self.GetLevelStar(i) > 0)
                count++;
        }
        completeMissionCountLabel.text = "" + count;
        totalTreasureCountLabel.text = "" + Data.self.TotalTreasure;
        totalResurrectCountLabel.text = "" + Data.self.TotalResurrect;

        MobclickAgent.onPageStart("score page");
    }

    void OnDisable()
    {
        MobclickAgent.onPageEnd("score page");
    }

    void Back()
    {
        gameObject.SetActive(false);
        PanelManager.self.mainPanel.SetActive(true);
    }
}
