using UnityEngine;

/// <summary>
/// The runner. In normal state it rides MapManager's roads along their splines, counting distance
/// and score; the run's figures are folded into Data by Restart.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player self;
    public PlayerAttribute attribute = new PlayerAttribute();
    public GameState gameState = GameState.idle;
    public float speed = 20;
    public float magnetLastTime;  // seconds of magnet left
    public float magnetDuration = 10;
    public float invincibleDuration = 10;

    private float invincibleLastTime;
    private SplinePoint point = new SplinePoint();
    private int roadIndex;
    private int nextBoardDistance;
    private float runTime;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Called by MapManager: the player stands at the start of the first road and runs.
    /// </summary>
    public void StartRun(SplineController road)
    {
        roadIndex = 0;
        point = new SplinePoint();
        point.point = road.transform.position;
        point.rotation = road.transform.rotation;
        transform.position = point.point;
        transform.rotation = point.rotation;
        nextBoardDistance = 1000;
        runTime = 0;
        gameState = GameState.normal;
    }

    void Update()
    {
        magnetLastTime -= Time.deltaTime;
        invincibleLastTime -= Time.deltaTime;
        if (gameState != GameState.normal)
            return;
        runTime += Time.deltaTime;
        point = MapManager.self.GetRoad(roadIndex).GetNextPoint(point, Time.deltaTime, speed);
        transform.position = point.point;
        transform.rotation = point.rotation;
        attribute.CurDistance += speed * Time.deltaTime;
        attribute.CurScore += speed * Time.deltaTime;

        // In the endless run each 1000 m shows the distance board and gives a life.
        if (!Data.self.IsLevelMode && attribute.CurDistance >= nextBoardDistance)
        {
            RunningPanel.self.ShowDistance(nextBoardDistance);
            Data.self.Life++;
            RunningPanel.self.Reward();
            nextBoardDistance += 1000;
        }

        if (point.isLastIndex)
        {
            if (MapManager.self.GetRoad(roadIndex + 1) != null)
            {
                roadIndex++;
                point.nextIndex = 0;
            }
            else
            {
                gameState = GameState.levelEnd;
                LevelController.self.LevelEnd();
                PanelManager.self.OnLevelEnd();
            }
        }
    }

    /// <summary>
    /// Ends the run unless invincible; the revive panel follows. Every caller passes false.
    /// </summary>
    public void Dead(bool immediately)
    {
        if (invincibleLastTime > 0)
            return;
        gameState = GameState.dead;
        PanelManager.self.ShowFail();
    }

    /// <summary>
    /// The running panel of the mode counts down and sets the normal state again.
    /// </summary>
    public void Revive()
    {
        attribute.resurrectConsumed++;
        if (Data.self.IsLevelMode)
            ChallengeRunningPanel.self.Revive();
        else
            RunningPanel.self.Revive();
    }

    public void activeMagnetMode()
    {
        magnetLastTime = magnetDuration;
    }

    public void activeInvincibleMode()
    {
        invincibleLastTime = invincibleDuration;
    }

    /// <summary>
    /// Raises the best score, coins and distance to this run's.
    /// </summary>
    public void checkMission()
    {
        Data.self.MaxScore = Mathf.Max(Data.self.MaxScore, (int)attribute.CurScore);
        Data.self.MaxCoin = Mathf.Max(Data.self.MaxCoin, attribute.CurCoin);
        Data.self.MaxDistance = Mathf.Max(Data.self.MaxDistance, (int)attribute.CurDistance);
    }

    /// <summary>
    /// Folds the run into the records and stops it. The time scale goes back to 1, since a run left
    /// from the pause panel is frozen otherwise.
    /// </summary>
    public void Restart()
    {
        checkMission();
        Data.self.Coin += attribute.CurCoin;
        Data.self.TotalCoin += attribute.CurCoin;
        Data.self.TotalDistance += (int)attribute.CurDistance;
        Data.self.PlayTime += (int)runTime;
        runTime = 0;
        gameState = GameState.idle;
        magnetLastTime = 0;
        invincibleLastTime = 0;
        Time.timeScale = 1;
    }
}
