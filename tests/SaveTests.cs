/*
 * Checks that Data.self values written through its setters appear in PlayerPrefs.txt under the
 * persistent data path, encoded by MD5Code, and are read back by a second start. It also
 * round-trips sample strings through MD5Code and runs the context menu commands that unlock
 * levels, complete the tutorial and delete all keys.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void SavedDataSurvivesASecondStartEncodedInThePrefsFile()
    {
        Data.self.Coin = 1234;
        Data.self.MusicVolumn = 0.25f;
        Data.self.SetCharacterUnlocked(2);
        Data.self.IsLevelMode = true;
        // The file is read with no restart in between, so each setter has already written it; the
        // coin value appears only in encoded form after its key and a tab.
        string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
        Assert.Contains("Coin\t" + MD5Code.Encode("1234"), saved);
        Assert.DoesNotContain("1234", saved);

        StartAgain();
        Assert.Equal(1234, Data.self.Coin);
        Assert.Equal(0.25f, Data.self.MusicVolumn);
        Assert.True(Data.self.IsCharacterUnlocked(2));
        Assert.False(Data.self.IsCharacterUnlocked(1));
        // IsLevelMode reads false after a restart even though it was set true before.
        Assert.False(Data.self.IsLevelMode);
    }

    [Theory]
    [InlineData("100")]
    [InlineData("True")]
    [InlineData("0.25")]
    [InlineData("12/14/2026")]
    public void MD5CodeDecodesWhatItEncodes(string text)
    {
        Assert.Equal(text, MD5Code.Decode(MD5Code.Encode(text)));
    }

    [Fact]
    public void ContextMenuCommandsUnlockLevelsCompleteTheTutorialAndDeleteAllKeys()
    {
        Run("click UI UnlockAllLevel", "click UI CompleteTutorial");
        Assert.True(Data.self.IsLevelUnlocked(2));
        Assert.True(Data.self.Tutorial);
        Run("click UI ClickChallenge", "click UI ClickPlay");
        Assert.Null(Engine.Find("UI/challengePanel/grid/2/lockIcon(Clone)"));

        // DeleteKey puts values back to their defaults: 0 lives, tutorial step 1, sensitivity 0.5,
        // level 2 locked and the tutorial unfinished.
        Run("click UI DeleteKey");
        Assert.False(Data.self.IsLevelUnlocked(2));
        Assert.False(Data.self.Tutorial);
        Assert.Equal(0, Data.self.Life);
        Assert.Equal(1, Data.self.TutorialStep);
        Assert.Equal(0.5f, Data.self.Sensitive);
    }
}
