/*
 * Checks the start menu and its side panels: the daily reward on a new day, character choice and
 * purchases, the store tutorial masks, and the score, settings, gift, exit, help and about panels.
 * Tests click UI handlers by name through Commands, read labels and active flags by scene path,
 * and set Data.self fields directly to reach a state without playing. Several tests call
 * StartAgain on the same data folder to prove that a value was saved and read back.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    const string Characters = "UI/choosePanel/characterPage/";

    [Fact]
    public void StartShowsTheMainPanelAndANewDayRewardsOnce()
    {
        Assert.True(Active("UI/mainPanel"));
        Assert.False(Active("UI/choosePanel"));
        // A fresh start gives 3 lives and plays the daily tween, which is hidden again after 95
        // frames.
        Assert.Equal(3, Data.self.Life);
        Assert.True(Active("UI/dailyPanel/dailyTween"));
        Run("frames 95");
        Assert.False(Active("UI/dailyPanel/dailyTween"));

        // A second start on the same day adds no lives and shows no tween; moving LastPlayDate
        // back one day makes the next start add 3 lives, 3 to 6, and reset the share count set to
        // 2 here.
        Data.self.SinaShareCount = 2;
        StartAgain();
        Assert.Equal(3, Data.self.Life);
        Assert.False(Active("UI/dailyPanel/dailyTween"));
        Data.self.LastPlayDate = DateTime.Today.AddDays(-1).ToShortDateString();
        StartAgain();
        Assert.Equal(6, Data.self.Life);
        Assert.Equal(0, Data.self.SinaShareCount);
    }

    [Fact]
    public void ChoosingAnUnlockedCharacterSelectsItAndALockedOneStaysUnpaid()
    {
        // Character 2 is locked, so choosing it shows its model with the buy button instead of OK;
        // OnBuy then leaves it locked, the chosen index at 0 and lives at 3.
        Run("click UI ShowCharacter", "click " + Characters + "character2 OnClick");
        Assert.True(Active(Characters + "buyButton"));
        Assert.False(Active(Characters + "okButton"));
        Assert.True(Active(Characters + "model2"));
        Run("click UI/choosePanel OnBuy");
        Assert.False(Data.self.IsCharacterUnlocked(2));
        Assert.Equal(0, Data.self.CharacterIndex);
        Assert.Equal(3, Data.self.Life);

        // Unlocking character 3 through Data hides its lock icon at once, and choosing it before
        // returning to main swaps which Player model is active.
        Data.self.SetCharacterUnlocked(3);
        Assert.False(Active(Characters + "character3/lockIcon"));
        Run("click " + Characters + "character3 OnClick", "click UI CharacterToMain");
        Assert.Equal(3, Data.self.CharacterIndex);
        Assert.True(Active("Player/character3"));
        Assert.False(Active("Player/character0"));
    }

    [Fact]
    public void CoinsAndTreasuresBuyLivesOrSayThereAreNotEnough()
    {
        // Step 4 is the step the mask test reaches once the guide ends. A coin life costs 100, so
        // 150 coins become 50 and lives 3 become 4; a second coin buy with 50 fails, leaving coins
        // unchanged and setting the failure message.
        Data.self.TutorialStep = 4;
        Data.self.Coin = 150;
        Data.self.Treasure = 10;
        Run("click UI ShowCharacter", "click UI/choosePanel MoneyBuyLife");
        Assert.Equal(50, Data.self.Coin);
        Assert.Equal(4, Data.self.Life);
        Assert.Equal("X 4", Label("UI/choosePanel/lifeLabel"));
        Assert.True(Active("UI/choosePanel/lifeAddTween"));
        Run("click UI/choosePanel MoneyBuyLife");
        Assert.Equal(50, Data.self.Coin);
        Assert.Equal("宝物数量不够", Label("UI/choosePanel/lifeAddLabel"));

        // A treasure life costs 10 treasures: 10 become 0 and lives go from 4 to 5, and a second
        // try with 0 treasures leaves lives at 5.
        Run("click UI/choosePanel TreasureBuyLife");
        Assert.Equal(0, Data.self.Treasure);
        Assert.Equal(5, Data.self.Life);
        Run("click UI/choosePanel TreasureBuyLife");
        Assert.Equal(5, Data.self.Life);
    }

    [Fact]
    public void TheStoreGuideMasksFollowTheTutorialSteps()
    {
        // The guide advances one step per action: opening the store and then the character page
        // reaches step 2 with 30 treasures on hand, the exchange page step 3, and a treasure life
        // purchase step 4, which clears both masks.
        Assert.True(Active("UI/mainPanel/maskPlane"));
        Run("click UI/mainPanel ClickStore", "click UI ShowCharacter");
        Assert.Equal(2, Data.self.TutorialStep);
        Assert.True(Active("UI/choosePanel/maskPlane1"));
        Assert.Equal(30, Data.self.Treasure);
        Run("click UI/choosePanel ShowExchangePage");
        Assert.Equal(3, Data.self.TutorialStep);
        Assert.True(Active("UI/choosePanel/maskPlane2"));
        Run("click UI/choosePanel TreasureBuyLife");
        Assert.Equal(4, Data.self.TutorialStep);
        Assert.False(Active("UI/choosePanel/maskPlane2"));
        Run("click UI CharacterToMain");
        Assert.False(Active("UI/mainPanel/maskPlane"));
    }

    [Fact]
    public void TheScorePanelShowsTheRecordsAndCountsLevelsWithStars()
    {
        // Only levels with at least one star are counted, so stars on levels 0 and 2 give a count
        // of 2.
        Data.self.MaxScore = 1042;
        Data.self.TotalResurrect = 3;
        Data.self.SetLevelStar(0, 2);
        Data.self.SetLevelStar(2, 1);
        Run("click UI ClickScore");
        Assert.Equal("1042", Label("UI/scorePanel/maxScoreLabel"));
        Assert.Equal("3", Label("UI/scorePanel/totalResurrectCountLabel"));
        Assert.Equal("2", Label("UI/scorePanel/completeMissionCountLabel"));
        Run("click UI/scorePanel Back");
        Assert.True(Active("UI/mainPanel"));
    }

    [Fact]
    public void OptionsAreSavedShownAgainAndSwitchTheLanguageLabels()
    {
        Assert.True(Active("UI/mainPanel/title/cnLabel"));
        // A sensitivity slider value of 0.05 is expected to be stored as 0.1, the effect slider is
        // read back through NGUITools.soundVolume, and acceleration control is stored as 1.
        Run("click UI ClickSetting", "slide UI/settingPanel/musicSilder 0.3", "slide UI/settingPanel/effectSlider 0.4",
            "slide UI/settingPanel/sensitiveSlider 0.05", "click UI/settingPanel ChooseAcceleration", "click UI/settingPanel ChooseEnglish");
        Assert.Equal(0.3f, Data.self.MusicVolumn);
        Assert.Equal(0.4f, NGUITools.soundVolume);
        Assert.Equal(0.1f, Data.self.Sensitive);
        Assert.Equal(1, Data.self.CurrentControl);
        Run("click UI/settingPanel Back");
        Assert.True(Active("UI/mainPanel/title/enLabel"));
        Assert.False(Active("UI/mainPanel/title/cnLabel"));

        // After a restart the settings panel reflects the saved choices, and the UI music source
        // plays at the saved 0.3 volume.
        StartAgain();
        Run("click UI ClickSetting");
        Assert.Equal(0.3f, Commands.Find("UI/settingPanel/musicSilder").GetComponent<UISlider>().value);
        Assert.True(Active("UI/settingPanel/accelerationChooseIcon"));
        Assert.False(Active("UI/settingPanel/swipeChooseIcon"));
        Assert.True(Active("UI/settingPanel/englishChooseIcon"));
        Assert.Equal(0.3f, Commands.Find("Music/ui music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void AGiftCodeAddsTreasuresOnceThenSaysUsedAndOtherCodesSayWrong()
    {
        // GIFT200 is one of the two codes put in GIFT_CODES and adds 100 treasures; redeeming it
        // again reports it as used, while an empty code and the bare prefix are both wrong and
        // leave the count at 100.
        Run("click UI ShowGift", "type UI/giftPanel/codeLabel GIFT200", "click UI/giftPanel OnRedeem");
        Assert.Equal(100, Data.self.Treasure);
        Assert.Equal("Redeemed: 100 treasures", Label("UI/giftPanel/resultDialog/resultLabel"));
        Assert.False(Active("UI/loadingPanel/loadingDialog"));
        Run("type UI/giftPanel/codeLabel GIFT200", "click UI/giftPanel OnRedeem");
        Assert.Equal("This code has been used", Label("UI/giftPanel/resultDialog/resultLabel"));
        Run("type UI/giftPanel/codeLabel", "click UI/giftPanel OnRedeem");
        Assert.Equal("Wrong code", Label("UI/giftPanel/resultDialog/resultLabel"));
        Run("type UI/giftPanel/codeLabel GIFT", "click UI/giftPanel OnRedeem");
        Assert.Equal("Wrong code", Label("UI/giftPanel/resultDialog/resultLabel"));
        Assert.Equal(100, Data.self.Treasure);
        // The result dialog closes by itself within 95 frames.
        Run("frames 95");
        Assert.False(Active("UI/giftPanel/resultDialog"));
    }

    [Fact]
    public void EscapeOnTheMainPanelAsksToExitAndConfirmQuits()
    {
        // Escape is handled on the next frame, so one frame runs before the exit panel is checked;
        // only Confirm sets Engine.quitRequested.
        Run("key Escape", "frames 1");
        Assert.True(Active("UI/gameExitPanel"));
        Run("click UI/gameExitPanel Cancel");
        Assert.False(Active("UI/gameExitPanel"));
        Assert.False(Engine.quitRequested);
        Run("key Escape", "frames 1", "click UI/gameExitPanel Confirm");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void HelpAndAboutPagesTakeTheMainPanelsPlace()
    {
        // Help and about each replace the main panel; clicking the help paper hides it, and both
        // back handlers are on the main panel.
        Run("click UI/mainPanel OnHelp");
        Assert.True(Active("UI/helpPanel"));
        Assert.False(Active("UI/mainPanel"));
        Run("click UI/helpPanel/paper OnClick");
        Assert.False(Active("UI/helpPanel/paper"));
        Run("click UI/mainPanel OnHelpBack", "click UI/mainPanel OnAbout");
        Assert.False(Active("UI/helpPanel"));
        Assert.True(Active("UI/aboutPanel"));
        Run("click UI/mainPanel OnAboutBack");
        Assert.True(Active("UI/mainPanel"));
        Assert.False(Active("UI/aboutPanel"));
    }
}
