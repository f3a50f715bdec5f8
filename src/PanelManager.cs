/*
 * Switches the game's UI between the menu, run, pause, death, level-end and share screens by
 * turning panel GameObjects on and off, and starts runs by resetting the player's attributes and
 * rebuilding the roads. Other panels, such as ResurrectPanel and ScorePanel, reach this instance
 * through the static self field, which Awake sets. Data.self.IsLevelMode is the shared switch: the
 * menu handlers set it, and ShowRunningPanel, ExecuteShowFail and ResumeGame read it to choose
 * between challengeRunningPanel and runningPanel.
 */
using System.Collections;
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public static PanelManager self;
    public GameObject mainPanel;
    public GameObject challengePanel;
    public GameObject levelEndPanel;
    public GameObject tutorialEndPanel; //  end panel in mode tutorial, not levelMode
    public GameObject scorePanel;
    public GameObject settingPanel;
    public GameObject runningPanel; // running panel in tutorial mode
    public GameObject challengeRunningPanel; // running in mode: challenge
    public GameObject failPanel;
    public GameObject challengeFailPanel;
    public GameObject resurrectPanel;
    public GameObject pausePanel;  // show when player click pause button in running panel
    public GameObject choosePanel;
    public GameObject confirmExitPanel;
    public GameObject gameExitPanel;
    public GameObject giftPanel;  // panel when enter game first time
    public GameObject sharePanel;  // pop up when click share button in gameover panel


    /// <summary>
    /// These objects are switched on at the end of Awake, after every child panel has been switched
    /// off, so this list decides which screens are visible at start.
    /// </summary>
    public GameObject[] enableOnAwake;

    void Awake()
    {
        // Other scripts call PanelManager.self; a second instance in the scene would overwrite the
        // first.
        self = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(false);
        for (int i = 0; i < enableOnAwake.Length; i++)
            enableOnAwake[i].SetActive(true);
    }

    /// <summary>
    /// trigger by ForceTutorial selectPanel button
    /// </summary>
    public void ShowChallengePanel()
    {
        Data.self.IsLevelMode = true;
        mainPanel.SetActive(false);
        // When Data.self.Tutorial is false, the challenge panel is skipped and a run starts at
        // once, reported to MobclickAgent as level "tutorial". IsLevelMode is already true here,
        // so ShowRunningPanel would pick challengeRunningPanel.
        if (!Data.self.Tutorial)
        {
            Player.self.attribute.ResetAttribute();
            MapManager.self.StartInitRoads();
            MobclickAgent.onStartLevel("tutorial");
            return;
        }
        challengePanel.SetActive(true);
    }

    /// <summary>
    /// trigger by play button in choose panel
    /// </summary>
    void ClickPlay()
    {
        if (Data.self.IsLevelMode)
        {
            choosePanel.SetActive(false);
            challengePanel.SetActive(true);
        }
        else
        {
            // In this path, a false Tutorial flag switches to level mode before the run starts.
            // Otherwise the run starts right away: smoothfollow.self.StartRun is called and
            // runningPanel is shown.
            if (!Data.self.Tutorial)
            {
                Data.self.IsLevelMode = true;
                choosePanel.SetActive(false);
                Player.self.attribute.ResetAttribute();
                MapManager.self.StartInitRoads();
                return;
            }
            Player.self.attribute.ResetAttribute();
            MapManager.self.StartInitRoads();
            smoothfollow.self.StartRun();
            ShowRunningPanel();
            choosePanel.SetActive(false);
        }
    }

    /// <summary>
    /// show running panel in mode: tutorial, levelMode
    /// </summary>
    public void ShowRunningPanel()
    {
        if (Data.self.IsLevelMode)
            challengeRunningPanel.SetActive(true);
        else
            runningPanel.SetActive(true);
    }

    public void HideRunningPanel()
    {
        runningPanel.SetActive(false);
        challengeRunningPanel.SetActive(false);
    }

	
    void ClickStart()
    {
        mainPanel.SetActive(false);
        choosePanel.SetActive(true);
        Data.self.IsLevelMode = false;
    }
    void ClickChallenge()
    {
        mainPanel.SetActive(false);
        choosePanel.SetActive(true);
        Data.self.IsLevelMode = true;
    }
    /// <summary>
    /// The reported level numbers are one-based: CurrentLevel 0 is sent as "1" and "mission1".
    /// </summary>
    public void StartChallenge()
    {
        challengePanel.SetActive(false);
        Player.self.attribute.ResetAttribute();
        MapManager.self.StartInitRoads();
        MobclickAgent.onEvent("start mission", "" + (Data.self.CurrentLevel + 1));
        MobclickAgent.onStartLevel("mission" + (Data.self.CurrentLevel + 1));
    }
    void ChallengeBack()
    {
        challengePanel.SetActive(false);
        mainPanel.SetActive(true);
    }
    void ChooseBack()
    {
        choosePanel.SetActive(false);
        mainPanel.SetActive(true);
    }
	
    void ClickScore()
    {
        scorePanel.SetActive(true);
        mainPanel.SetActive(false);
    }
	
    /// <summary>
    /// called after you enter game first time
    /// </summary>
	public void ShowGift()
    {
        giftPanel.SetActive(true);
    }

    public void HideGift()
    {
        giftPanel.SetActive(false);
    }
	
    void ClickSetting()
    {
        settingPanel.SetActive(true);
        mainPanel.SetActive(false);
    }

    /// <summary>
    /// called when player died
    /// </summary>
    public void ShowFail()
    {
        StartCoroutine(ExecuteShowFail());
    }
    private IEnumerator ExecuteShowFail()
    {

        // WaitForSeconds counts scaled time, so this delay stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(1.0f);
        // hide the running panel of the current mode
        if (Data.self.IsLevelMode)
        {
            challengeRunningPanel.SetActive(false);
            resurrectPanel.SetActive(true);
        }
        else
        {
            runningPanel.SetActive(false);
            resurrectPanel.SetActive(true);
        }
    }

    /// <summary>
    /// pause the game while the player is running
    /// </summary>
    public void ShowPause()
    {
        // Pausing is refused unless Player.self.gameState is GameState.normal, the state
        // RunningPanel.ExecuteRevive restores after its countdown.
        if (Player.self.gameState != GameState.normal)
            return;
        HideRunningPanel();
        pausePanel.SetActive(true);
    }
	
	/// <summary>
	/// Time stays frozen here, because PausePanel set timeScale to 0; the running panel's Resume
	/// restores it after a countdown. ShowRunningPanel runs first because a coroutine cannot start
	/// on an inactive object.
	/// </summary>
	void ResumeGame()
    {
        pausePanel.SetActive(false);
        ShowRunningPanel();
        // call the running panel, run its method Resume()
        if (Data.self.IsLevelMode)
            challengeRunningPanel.SendMessage("Resume");
        else
            runningPanel.SendMessage("Resume");
    }

    public void ShowCharacter()
    {
        mainPanel.SetActive(false);
        choosePanel.SetActive(true);
    }
	
    public void CharacterToMain()
    {
        // Saves the character index chosen in ChoosePanel to Data before leaving the choose
        // screen.
        Data.self.CharacterIndex = ChoosePanel.currentCharacterIndex;
        choosePanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    public void ShowConfirmExit()
    {
        confirmExitPanel.SetActive(true);
    }
	
    public void ShowGameExit()
    {
        gameExitPanel.SetActive(true);
    }

    /// <summary>
    /// trigger in mode levelMode, when player reach mark position
    /// </summary>
    public void OnLevelEnd()
    {
        StartCoroutine(ExecuteOnLevelEnd());
    }

    /// <summary>
    /// OnLevelEnd deblocking function
    /// </summary>
    private IEnumerator ExecuteOnLevelEnd()
    {
        // Waits three scaled seconds, then shows levelEndPanel when Tutorial is true and
        // tutorialEndPanel when it is false.
        yield return new WaitForSeconds(3.0f);
        challengeRunningPanel.SetActive(false);
        if (Data.self.Tutorial)
            levelEndPanel.SetActive(true);
        else
            tutorialEndPanel.SetActive(true);
    }

    public void OnShareSuccess()
    {
        sharePanel.SetActive(true);
        // Rewinding before Play(true) makes the scale tween start from its beginning on every
        // share, not from where the last play ended.
        TweenScale scale = sharePanel.GetComponent<TweenScale>();
        scale.ResetToBeginning();
        scale.Play(true);
    }
    public void SharePanelOver()
    {
        sharePanel.SetActive(false);
    }

    [ContextMenu("delete all keys")]
    void DeleteKey()
    {
        // Inspector context-menu helper that erases every PlayerPrefs key.
        PlayerPrefs.DeleteAll();
    }

    [ContextMenu("unlcok all levels")]
    void UnlockAllLevel()
    {
        // Sets the keys LevelUnlocked0 through LevelUnlocked19, which is twenty levels.
        for (int i = 0; i < 20; i++)
            DataUtil.SetBool("LevelUnlocked" + i, true);
    }

    [ContextMenu("complete tutorial")]
    void CompleteTutorial()
    {
        DataUtil.SetBool("Tutorial", true);
    }
}
