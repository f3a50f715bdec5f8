/*
 * Plays runs frame by frame: the first-run tutorial, endless distance, score and coin counting,
 * power-ups, the thousand-metre life reward, death, revive, restart, pause and exit. Tests place
 * pickups and hazards by firing triggers on road0 objects, advance time with frames commands and
 * then read Player.self state and Data.self records. The numeric ranges follow the distance
 * covered per frame, about 20 metres over the first 30 frames.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    const string Road = "GameManager/roads/road0/";

    [Fact]
    public void FirstPlayRunsTheTutorialWhoseEndSetsTheTutorialDone()
    {
        // Without CompleteTutorial the first play runs the tutorial, which uses level mode and
        // hides the treasure counter.
        Run("click UI ClickStart", "click UI ClickPlay", "frames 30");
        Assert.True(Data.self.IsLevelMode);
        Assert.True(Active("UI/challengeRunningPanel"));
        Assert.False(Active("UI/challengeRunningPanel/treasureObj"));

        // The jump trigger stops the player and shows the up hint until a touch, so the position
        // taken right after the trigger must still hold 30 frames later.
        Run("trigger " + Road + "jump");
        Vector3 stopped = Player.self.transform.position;
        Run("frames 30");
        Assert.True(Active("UI/challengeRunningPanel/upTur"));
        Assert.True(TutorialTrigger.self.showTutorial);
        Assert.Equal(stopped, Player.self.transform.position);
        Run("touch", "frames 3");
        Assert.Equal(GameState.normal, Player.self.gameState);
        Assert.False(TutorialTrigger.self.showTutorial);

        // The tutorial end shows its own panel instead of the level end panel and leaves level 0
        // unstarred; returning to main marks the tutorial done and shows the store guide mask.
        Run("frames 600");
        Assert.True(Active("UI/tutorialEndPanel"));
        Assert.False(Active("UI/levelEndPanel"));
        Assert.Equal(0, Data.self.GetLevelStar(0));
        Run("click UI/tutorialEndPanel ReturnToMain");
        Assert.True(Data.self.Tutorial);
        Assert.True(Active("UI/mainPanel/maskPlane"));
    }

    [Fact]
    public void EndlessRunCountsScoreDistanceAndCoinsOverNewRoads()
    {
        StartEndless();
        Run("frames 30");
        Assert.True(Active("UI/runningPanel"));
        // At start the score equals the distance, about 20 after 30 frames, matching the player's
        // z position.
        Assert.InRange(Player.self.attribute.CurDistance, 19.5f, 20.5f);
        Assert.Equal(Player.self.attribute.CurDistance, Player.self.attribute.CurScore);
        Assert.InRange(Player.self.transform.position.z, 19.5f, 20.5f);

        // A coin pickup hides the road coin, counts 1 and spawns an eatenCoin effect that is gone
        // 30 frames later.
        Run("trigger " + Road + "coin0", "frames 5");
        Assert.Equal(1, Player.self.attribute.CurCoin);
        Assert.Equal("1", Label("UI/runningPanel/coinLabel"));
        Assert.False(Active(Road + "coin0"));
        Assert.True(Active("UI/runningPanel/eatenCoin(Clone)"));
        Run("frames 30");
        Assert.Null(Engine.Find("UI/runningPanel/eatenCoin(Clone)"));

        // About 665 frames in, z lies between 440 and 450 and a road3 exists, so roads are added
        // as the player advances.
        Run("frames 600");
        Assert.InRange(Player.self.transform.position.z, 440, 450);
        Assert.NotNull(Engine.Find("GameManager/roads/road3"));
    }

    [Fact]
    public void MagnetPullsCoinsAndInvincibilityStopsADeathWhileThey()
    {
        StartEndless();
        Run("frames 10");
        // Entering a coin's range without a magnet leaves the coin in place; after the magnet is
        // taken, the same range pulls the coin within 1 unit of the player in 10 frames.
        Vector3 coin = Position(Road + "coin1");
        Run("trigger " + Road + "coin1/range", "frames 5");
        Assert.Equal(coin, Position(Road + "coin1"));
        Run("trigger " + Road + "magnet", "trigger " + Road + "coin1/range", "frames 10");
        Assert.False(Active(Road + "magnet"));
        Assert.InRange(Vector3.Distance(Position(Road + "coin1"), Player.self.transform.position), 0, 1);
        // 300 frames later the magnet has run out, so coin2 stays at its road position (0, 1, 60).
        Run("frames 300", "trigger " + Road + "coin2/range", "frames 10");
        Assert.Equal(new Vector3(0, 1, 60), Position(Road + "coin2"));

        // While invincible a fall neither kills nor opens the revive panel; 300 frames later the
        // effect has ended and the same fall kills.
        Run("trigger " + Road + "invincible", "trigger " + Road + "fall", "frames 40");
        Assert.Equal(GameState.normal, Player.self.gameState);
        Assert.False(Active("UI/resurrectPanel"));
        Run("frames 300", "trigger " + Road + "fall");
        Assert.Equal(GameState.dead, Player.self.gameState);
    }

    [Fact]
    public void EachThousandMetresShowsTheDistanceBoardAndGivesALife()
    {
        StartEndless();
        // 1495 frames fall just short of 1000 metres and 10 more pass it, adding one life, 3 to 4,
        // with the 1000 m board and life reward; the board is hidden within 125 more frames.
        Run("frames 1495");
        Assert.Equal(3, Data.self.Life);
        Run("frames 10");
        Assert.Equal(4, Data.self.Life);
        Assert.Equal("1000 m", Label("UI/runningPanel/distanceBoard/boardLabel"));
        Assert.True(Active("UI/runningPanel/lifeReward"));
        Run("frames 125");
        Assert.False(Active("UI/runningPanel/distanceBoard"));
        Assert.True(Commands.Find("Music/reward life").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ADeathShowsTheRevivePanelAndReviveSpendsALifeThenCountsDown()
    {
        StartEndless();
        // The revive panel appears between 29 and 31 frames after the fall and replaces the
        // running panel.
        Run("frames 30", "trigger " + Road + "fall", "frames 29");
        Assert.False(Active("UI/resurrectPanel"));
        Run("frames 2");
        Assert.True(Active("UI/resurrectPanel"));
        Assert.False(Active("UI/runningPanel"));

        // Revive spends one life, 3 to 2, and counts it in resurrectConsumed; the player stays
        // dead through a countdown that shows 1 after 70 frames and ends within 25 more.
        Run("click UI/resurrectPanel Revive", "frames 70");
        Assert.Equal(2, Data.self.Life);
        Assert.Equal(1, Player.self.attribute.resurrectConsumed);
        Assert.Equal(GameState.dead, Player.self.gameState);
        Assert.Equal("1", Label("UI/runningPanel/countDownLabel"));
        Run("frames 25");
        Assert.Equal(GameState.normal, Player.self.gameState);
        Assert.False(Active("UI/runningPanel/countDownLabel"));
    }

    [Fact]
    public void WithNoLifeLeftOnlyBuyShowsAndItStaysUnpaid()
    {
        StartEndless();
        // With 0 lives only the buy button is offered; Revive then does nothing and Buy adds no
        // life, so the player stays dead on the panel.
        Data.self.Life = 0;
        Run("trigger " + Road + "fall", "frames 32");
        Assert.True(Active("UI/resurrectPanel/buyButton"));
        Assert.False(Active("UI/resurrectPanel/againButton"));
        Run("click UI/resurrectPanel Revive", "click UI/resurrectPanel Buy", "frames 1");
        Assert.True(Active("UI/resurrectPanel"));
        Assert.Equal(0, Data.self.Life);
        Assert.Equal(GameState.dead, Player.self.gameState);
    }

    [Fact]
    public void RestartAndReturnToMainFoldTheRunIntoTheRecords()
    {
        StartEndless();
        // The first run revives once and dies again near 46 metres; Restart folds it into the
        // records as 1 coin, 1 revive and a best distance of 44 to 48, and resets the current
        // distance to 0.
        Run("frames 60", "trigger " + Road + "coin0", "trigger " + Road + "fall", "frames 31", "click UI/resurrectPanel Revive", "frames 100");
        Run("trigger " + Road + "fall", "frames 31", "click UI/resurrectPanel Restart");
        Assert.Equal(1, Data.self.Coin);
        Assert.Equal(1, Data.self.MaxCoin);
        Assert.InRange(Data.self.MaxDistance, 44, 48);
        Assert.Equal(1, Data.self.TotalResurrect);
        Assert.Equal(0, Player.self.attribute.CurDistance);
        Assert.Equal(GameState.normal, Player.self.gameState);

        // The second run ends near 20 metres through ReturnToMain: total distance reaches 64 to
        // 68, coins add up to 2 while the best per run stays 1, and the road is removed.
        Run("frames 30", "trigger " + Road + "coin0", "trigger " + Road + "fall", "frames 31", "click UI/resurrectPanel ReturnToMain");
        Assert.True(Active("UI/mainPanel"));
        Assert.Null(Engine.Find(Road + "fall"));
        Assert.InRange(Data.self.TotalDistance, 64, 68);
        Assert.InRange(Data.self.MaxScore, 44, 48);
        Assert.Equal(2, Data.self.TotalCoin);
        Assert.Equal(2, Data.self.Coin);
        Assert.Equal(1, Data.self.MaxCoin);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRunsItAgainAfterTheCount()
    {
        StartEndless();
        // Pausing swaps the running panel for the pause panel. Resume shows the running panel but
        // keeps timeScale at 0 for a countdown lasting over 60 frames, so the player does not move
        // until time runs at 1 again within 40 more.
        Run("frames 30", "click UI ShowPause");
        Assert.True(Active("UI/pausePanel"));
        Assert.False(Active("UI/runningPanel"));
        Vector3 paused = Player.self.transform.position;
        Run("frames 30", "click UI ResumeGame", "frames 60");
        Assert.True(Active("UI/runningPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(paused, Player.self.transform.position);
        Run("frames 40");
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(paused, Player.self.transform.position);

        // After a fall, ShowPause opens no pause panel.
        Run("trigger " + Road + "fall", "click UI ShowPause");
        Assert.False(Active("UI/pausePanel"));
    }

    [Fact]
    public void TheExitDialogFromThePauseReturnsToMainAndTheNextRunMoves()
    {
        StartEndless();
        // Confirming exit from the pause returns to main in the idle state and adds the run's 20
        // metres to total distance; a new run then covers the usual 20 metres in 30 frames.
        Run("frames 30", "click UI ShowPause", "click UI ShowConfirmExit", "click UI/confirmExitPanel Confirm");
        Assert.True(Active("UI/mainPanel"));
        Assert.False(Active("UI/pausePanel"));
        Assert.Equal(GameState.idle, Player.self.gameState);
        Assert.InRange(Data.self.TotalDistance, 19, 21);
        Run("click UI ClickStart", "click UI ClickPlay", "frames 30");
        Assert.InRange(Player.self.attribute.CurDistance, 19.5f, 20.5f);
    }
}
