/*
 * In-run challenge HUD that refreshes the treasure count, runs countdowns for resume and revive,
 * and shows one tutorial hint at a time while the player is held in pause. The countdowns read
 * Time.realtimeSinceStartup, so they keep running while Time.timeScale is zero. When its count
 * ends, Resume sets the time scale back to 1 and Revive sets the player state to normal.
 */
using UnityEngine;
using System.Collections;

 
public class ChallengeRunningPanel : MonoBehaviour
{
    public static ChallengeRunningPanel self;

    public GameObject treasureObj;
	public UILabel treasureLabel;
	public UILabel countDownLabel;
    public GameObject tutorialObj;
    public GameObject turnTur;
    public GameObject upTur;
    public GameObject downTur;
    public GameObject swapTur;
    public GameObject tiltTur;
    public GameObject collectTur;
    void Awake()
    {
        self = this;
    }
    void Update()
    {
        // The label is refreshed only on every fifth frame instead of on each one.
        if (Time.frameCount % 5 == 0)
        {
            treasureLabel.text = LevelController.self.treasureCount + "/10";
        }
    }

    void OnEnable()
    {
        countDownLabel.gameObject.SetActive(false);

        // The treasure counter is shown only when Data.self.Tutorial is true.
        treasureObj.SetActive(Data.self.Tutorial); 
    }
    void OnDisable()
    {
    }

    public void Resume()
    {
        StartCoroutine(ExecuteResume());
    }
    IEnumerator ExecuteResume()
    {
        countDownLabel.gameObject.SetActive(true);
        float dur = 3;
        float time = Time.realtimeSinceStartup + dur;
        // The loop runs while the remaining time is at least zero. With 2.4 seconds left the label
        // shows (int)3.4, which is 3, and with 0.3 left it shows 1, so it counts 3, 2, 1.
        while (time - Time.realtimeSinceStartup >= 0)
        {
            countDownLabel.text = string.Empty + (int)(time - Time.realtimeSinceStartup + 1);
            yield return 1;
        }
        countDownLabel.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void Revive()
    {
        // When Tutorial is false and the trigger is showing a tutorial, no countdown starts and
        // the player state is left unchanged.
        if (Data.self.Tutorial || !TutorialTrigger.self.showTutorial)
        {
            StartCoroutine(ExecuteRevive(3));
        }
    }

    IEnumerator ExecuteRevive(float len)
    {
        countDownLabel.gameObject.SetActive(true);
        float time = Time.realtimeSinceStartup + len;
        while (time - Time.realtimeSinceStartup >= 0)
        {
            countDownLabel.text = string.Empty + (int)(time - Time.realtimeSinceStartup + 1);
            yield return 1;
        }
        countDownLabel.gameObject.SetActive(false);
        Player.self.gameState = GameState.normal;
    }
    public void ShowTutorial(TutorialType type)
    {
        tutorialObj.SetActive(true);
        // Every hint is hidden first so that only the one chosen below is visible.
        upTur.SetActive(false);
        downTur.SetActive(false);
        turnTur.SetActive(false);
        swapTur.SetActive(false);
        tiltTur.SetActive(false);
        collectTur.SetActive(false);

        switch (type)
        {
            case TutorialType.jump:
                upTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(upTur, 3f));
                break;
            case TutorialType.slide:
                downTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(downTur, 3f));
                break;
            case TutorialType.turn:
                turnTur.SetActive(true);
                StartCoroutine(ExecuteHideTutorial(turnTur, 3f));
                break;
            case TutorialType.tilt:
                // Control scheme 0 gets the swap hint, and any other value gets the tilt hint.
                if (Data.self.CurrentControl == 0)
                {
                    swapTur.SetActive(true);
                    StartCoroutine(ExecuteHideTutorial(swapTur, 3f));
                }
                else
                {
                    tiltTur.SetActive(true);
                    StartCoroutine(ExecuteHideTutorial(tiltTur, 3f));
                }
                break;
            case TutorialType.collectTreasure:
                collectTur.SetActive(true);
                // The treasure hint stays up for five seconds instead of three.
                StartCoroutine(ExecuteHideTutorial(collectTur, 5f));
                break;
        }
    }
    IEnumerator ExecuteHideTutorial(GameObject obj, float len)
    {
        // The player stays paused for the whole hint and is set back to normal when the hint
        // hides.
        Player.self.gameState = GameState.pause;
        float time = Time.realtimeSinceStartup + len;
        while (time - Time.realtimeSinceStartup >= 0)
        {
            if (Input.touchCount > 0)
            {
                // A touch moves the deadline len seconds into the past, so the next check fails
                // and the hint closes early.
                time = Time.realtimeSinceStartup - len;
            }
            yield return 1;
        }
        Player.self.gameState = GameState.normal;
        obj.SetActive(false);
    }

}
