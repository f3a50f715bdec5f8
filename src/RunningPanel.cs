/*
 * Drives the in-run display. It refreshes the coin, score and life labels, flies coin icons from
 * the player to the coin counter, shows timed tutorial hints and a distance board, and runs the
 * three-second countdowns that end a pause or a revive. PanelManager.ResumeGame reaches Resume
 * through SendMessage. The countdowns read real time because PausePanel has set Time.timeScale to
 * 0.
 */
using System.Collections;
using UnityEngine;

public class RunningPanel : MonoBehaviour
{
    public static RunningPanel self;
    public UILabel coinLabel;
    public UILabel lifeLabel;
    public UILabel scoreLabel;
    public UILabel countDownLabel;
    public GameObject lifeReward;
    public GameObject tutorialObj;
    public GameObject turnTur;
    public GameObject upTur;
    public GameObject downTur;
    public GameObject tiltTur;

    public GameObject distanceBoard;
    public UILabel boardLabel;
    public Color fromColor;
    public Color toColor;
    public Vector3 fromScale;
    public Vector3 toScale;

    public Transform coinToTransform;
    public GameObject eatenCoinPrefab;

    private int curCoin;
    private int curScore;
    private float tick;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        // The labels are refreshed only on every fifth frame, so their strings are rebuilt about
        // 12 times a second at 60 fps instead of 60.
        if (Time.frameCount % 5 == 0)
        {
            coinLabel.text = "" + Player.self.attribute.CurCoin;
            scoreLabel.text = "" + (int)(Player.self.attribute.CurScore);
            lifeLabel.text = "x" + Data.self.Life;
        }

    }

    /// <summary>
    /// for eaten coin display, show in running panel, didnot sub real coin
    /// </summary>
    public void EatCoin()
    {
        // Maps the player from the main camera's screen space into the UI camera's world space,
        // then copies the target's z so the icon moves in the UI plane.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(Player.self.transform.position);
        Vector3 fromPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
        Vector3 toPos = coinToTransform.position;
        fromPos.z = toPos.z;
        StartCoroutine(ExecuteEatenCoin(fromPos, toPos));
    }
    private IEnumerator ExecuteEatenCoin(Vector3 fromPos, Vector3 toPos)
    {
        Transform coinTrans = ((GameObject)Instantiate(eatenCoinPrefab)).transform;
        coinTrans.parent = transform;
        coinTrans.position = fromPos;
        coinTrans.localScale = Vector3.one;
        float time = 0.0f;
        // time is also the lerp factor, so the flight takes about one scaled second. The yield
        // comes before the move, so the last step uses a time of at least 1, which Vector3.Lerp
        // clamps to toPos.
        while (time < 1.0f)
        {
            time += Time.deltaTime;
            yield return 1;
            coinTrans.position = Vector3.Lerp(fromPos, toPos, time);
        }
        Destroy(coinTrans.gameObject);
    }

    void OnEnable()
    {
        // Fills the labels at once, since Update writes them only every fifth frame, and hides the
        // countdown, hints, reward and distance board.
        curScore = (int)Player.self.attribute.CurScore;
        curCoin = Player.self.attribute.CurCoin;
        coinLabel.text = "" + curCoin;
        scoreLabel.text = "" + curScore;
        countDownLabel.gameObject.SetActive(false);
        tutorialObj.SetActive(false);
        lifeReward.SetActive(false);

        distanceBoard.SetActive(false);
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// when continu play in tutorial mode, or pause
    /// </summary>
    public void Resume()
    {
        StartCoroutine(ExecuteResume());
    }
    private IEnumerator ExecuteResume()
    {
        countDownLabel.gameObject.SetActive(true);
        // Real time keeps counting while timeScale is 0. With 2.4 s left, the label shows (int)3.4
        // = 3, so it reads 3, 2, 1 before time starts again.
        float time = Time.realtimeSinceStartup + 3.0f;
        while (time - Time.realtimeSinceStartup >= 0.0f)
        {
            countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1.0f);
            yield return 1;
        }
        countDownLabel.gameObject.SetActive(false);
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// resume from death
    /// </summary>
    public void Revive()
    {
        StartCoroutine(ExecuteRevive());
    }
    private IEnumerator ExecuteRevive()
    {
        countDownLabel.gameObject.SetActive(true);
        float time = Time.realtimeSinceStartup + 3.0f;
        while (time - Time.realtimeSinceStartup >= 0.0f)
        {
            countDownLabel.text = "" + (int)(time - Time.realtimeSinceStartup + 1.0f);
            yield return 1;
        }
        countDownLabel.gameObject.SetActive(false);
        // Unlike Resume, this leaves timeScale alone and only sets the player back to the normal
        // state, which also lets PanelManager.ShowPause work again.
        Player.self.gameState = GameState.normal;
    }

    /// <summary>
    /// show on types of tutorials when tutorial mode
    /// </summary>
    public void ShowTutorial(TutorialType type)
    {
        // All four hints are hidden first, so only the one for type appears; it is hidden again
        // after two scaled seconds, while tutorialObj stays active.
        tutorialObj.SetActive(true);
        upTur.SetActive(false);
        downTur.SetActive(false);
        turnTur.SetActive(false);
        tiltTur.SetActive(false);
        switch (type)
        {
            case TutorialType.jump:
                upTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(upTur));
                break;
            case TutorialType.slide:
                downTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(downTur));
                break;
            case TutorialType.turn:
                turnTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(turnTur));
                break;
            case TutorialType.tilt:
                tiltTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(tiltTur));
                break;
        }
    }
    private IEnumerator ExecuteHideTutorial(GameObject obj)
    {
        yield return new WaitForSeconds(2.0f);
        obj.SetActive(false);

    }

    public void Reward()
    {
        // Turning the reward off and on again gives it a fresh enable even when it is already
        // showing.
        lifeReward.SetActive(false);
        lifeReward.SetActive(true);
    }

    public void ShowDistance(int dis)
    {

        // For example, 500 gives "500 m". The board tweens its color and scale in over one second;
        // HideDistance reverses both tweens after three seconds and hides the board at four.
        boardLabel.text = dis + " m";
        distanceBoard.SetActive(true);
        TweenColor.Begin(distanceBoard, 1.0f, fromColor, toColor);
        TweenScale.Begin(distanceBoard, 1.0f, fromScale, toScale);
        StartCoroutine(HideDistance());
    }
    private IEnumerator HideDistance()
    {
        yield return new WaitForSeconds(3.0f);
        TweenColor.Begin(distanceBoard, 1.0f, toColor, fromColor);
        TweenScale.Begin(distanceBoard, 1.0f, toScale, fromScale);
        yield return new WaitForSeconds(1.0f);
        distanceBoard.SetActive(false);
    }
}
