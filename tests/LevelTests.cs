/*
 * Drives challenge mode through the level-select panel, a treasure check, level ends and the last
 * level, asserting on panel visibility, stars and saved level data. Each test runs on the fresh
 * data folder set up by the base constructor and most reach a run through StartLevel. The last
 * test first seeds unlocks, stars and CurrentLevel directly on Data.self before starting.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    const string Road = "GameManager/roads/road0/";

    [Fact]
    public void LevelSelectShowsLocksAndALockedLevelOpensTheUnlockPanel()
    {
        // The test expects level 0 to have no lock icon object at all and level 1 to have an
        // active one.
        Run("click UI CompleteTutorial", "click UI ClickChallenge", "click UI ClickPlay");
        Assert.True(Active("UI/challengePanel"));
        Assert.Null(Engine.Find("UI/challengePanel/grid/0/lockIcon(Clone)"));
        Assert.True(Active("UI/challengePanel/grid/1/lockIcon(Clone)"));

        Run("click UI/challengePanel/grid/1 OnClick");
        Assert.True(Active("UI/unlockLevelPanel/panel"));
        Assert.Equal(0, Data.self.CurrentLevel);
        // Buy closes the unlock panel, yet level 1 is expected to stay locked and CurrentLevel to
        // stay 0, so no purchase completes here.
        Run("click UI/unlockLevelPanel Buy");
        Assert.False(Active("UI/unlockLevelPanel/panel"));
        Assert.False(Data.self.IsLevelUnlocked(1));
    }

    [Fact]
    public void TheTreasureCheckKillsARunWithNoTreasure()
    {
        StartLevel();
        // Reaching the check with no treasure picked up ends the run, and the revive panel is up
        // 31 frames later; after Restart, taking treasure0 first lets the same check pass with the
        // player still in the normal state.
        Run("frames 10", "trigger " + Road + "check", "frames 31");
        Assert.True(Active("UI/resurrectPanel"));
        Run("click UI/resurrectPanel Restart", "trigger " + Road + "treasure0", "trigger " + Road + "check");
        Assert.Equal(GameState.normal, Player.self.gameState);
    }

    [Fact]
    public void ALevelEndGivesStarsKeepsTheBestUnlocksTheNextAndNextStartsIt()
    {
        StartLevel();
        Run("frames 10");
        for (int i = 0; i < 5; i++)
            Run("trigger " + Road + "treasure" + i);
        // Five treasures against a target of 10 give the 5/10 label and start the treasure sound.
        Run("frames 5");
        Assert.Equal("5/10", Label("UI/challengeRunningPanel/treasureObj/treasureLabel"));
        Assert.True(Commands.Find("Music/treasure 3").GetComponent<AudioSource>().isPlaying);

        // The level has ended 460 frames later, but its end panel only appears after a further 100
        // frames.
        Run("frames 460");
        Assert.Equal(GameState.levelEnd, Player.self.gameState);
        Assert.False(Active("UI/levelEndPanel"));
        Run("frames 100");
        Assert.True(Active("UI/levelEndPanel"));
        Assert.Equal(3, LevelController.self.levelStar);
        Assert.True(Active("UI/levelEndPanel/star2"));
        Assert.False(Active("UI/levelEndPanel/star3"));
        Assert.Equal(3, Data.self.GetLevelStar(0));
        Assert.True(Data.self.IsLevelUnlocked(1));
        Assert.Equal(5, Data.self.Treasure);
        Assert.Equal(5, Data.self.TotalTreasure);

        // A replay with one treasure earns 1 star, while the saved best for level 0 stays 3 and
        // treasures keep adding up, 5 to 6.
        Run("click UI/levelEndPanel Restart", "frames 10", "trigger " + Road + "treasure0", "frames 650");
        Assert.Equal(1, LevelController.self.levelStar);
        Assert.Equal(3, Data.self.GetLevelStar(0));
        Assert.Equal(6, Data.self.Treasure);

        // NextLevel moves CurrentLevel to 1 and starts that level at once, retargeting the road's
        // level trigger to 1.
        Run("click UI/levelEndPanel NextLevel");
        Assert.Equal(1, Data.self.CurrentLevel);
        Assert.True(Active("UI/challengeRunningPanel"));
        Assert.Equal(1, Commands.Find(Road + "levelTrigger").GetComponent<LevelTrigger>().level);
    }

    [Fact]
    public void TheLastLevelHasNoNextAndCompletingAllShowsTheCompletePanel()
    {
        // With stars on levels 0 and 1, finishing level 2 completes every level, so the complete
        // panel shows and its flag is saved; the next button is hidden on this last level.
        Run("click UI UnlockAllLevel");
        Data.self.SetLevelStar(0, 1);
        Data.self.SetLevelStar(1, 1);
        Data.self.CurrentLevel = 2;
        StartLevel();
        Run("frames 10", "trigger " + Road + "treasure0", "frames 650");
        Assert.False(Active("UI/levelEndPanel/nextButton"));
        Assert.True(Active("UI/complete(Clone)"));
        Assert.True(Data.self.IsAllCompleteShowed);

        Run("click UI/levelEndPanel OnShare");
        // OnShare is expected to write share_success.jpg into the persistent data path.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "share_success.jpg")));

        Run("click UI/levelEndPanel ReturnToMain");
        // Finishing level 0 afterwards shows the next button again, so hiding it depends on which
        // level ended.
        Data.self.CurrentLevel = 0;
        StartLevel();
        Run("frames 10", "trigger " + Road + "treasure0", "frames 650");
        Assert.True(Active("UI/levelEndPanel/nextButton"));
    }
}
