/*
 * Exercises sharing from the revive panel and the mission fail panel: sign-in, per-platform share
 * counts and the lives each share grants. Share actions go to the share(Clone) object that OnShare
 * creates.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
    const string Share = "UI/share(Clone)";

    [Fact]
    public void ShareSignsInThenSharesAndTheFirstTwoPerPlatformGiveLives()
    {
        StartEndless();
        // OnShare saves capture.png. The first ShareToSina only binds the account; later shares
        // each add to the count, and the first two add 2 lives each, 3 to 7, while the third adds
        // none and shows no share panel.
        Run("trigger GameManager/roads/road0/fall", "frames 31", "click UI/resurrectPanel OnShare");
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "capture.png")));
        Run("click " + Share + " ShareToSina");
        Assert.True(SinaWeibo.instance.IsBinded);
        Assert.Equal(0, Data.self.SinaShareCount);
        Assert.False(Active("UI/loadingPanel/loadingDialog"));

        Run("click " + Share + " ShareToSina");
        Assert.Equal(5, Data.self.Life);
        Assert.True(Active("UI/sharePanel"));
        Run("click UI SharePanelOver", "click " + Share + " ShareToSina", "click UI SharePanelOver", "click " + Share + " ShareToSina");
        Assert.Equal(7, Data.self.Life);
        Assert.Equal(3, Data.self.SinaShareCount);
        Assert.False(Active("UI/sharePanel"));

        // The Weixin shares count the same way on their own: three shares add 2 lives twice, 7 to
        // 11.
        Run("click " + Share + " ShareToWeixin", "click " + Share + " ShareToWeixin", "click " + Share + " ShareToWeixin");
        Assert.Equal(11, Data.self.Life);
        Assert.Equal(3, Data.self.WeixinShareCount);
        // After Back the share object no longer counts a share.
        Run("click " + Share + " Back", "click " + Share + " ShareToWeixin");
        Assert.Equal(3, Data.self.WeixinShareCount);
    }

    [Fact]
    public void AShareFromTheMissionFailPanelWaitsForItsPicture()
    {
        StartLevel();
        // The fail panel is opened by hand. Its share waits for the picture: the count rises only
        // two frames later, with 2 more lives and the share button shown again.
        Run("trigger GameManager/roads/road0/check", "frames 31", "close UI/resurrectPanel", "open UI/challengeFailPanel");
        Assert.False(Active("UI/challengeFailPanel/shareButton"));
        Run("click UI/challengeFailPanel OnShare", "click " + Share + " ShareFailToWeixin");
        Assert.Equal(0, Data.self.WeixinShareCount);
        Run("frames 2");
        Assert.Equal(1, Data.self.WeixinShareCount);
        Assert.Equal(5, Data.self.Life);
        Assert.True(Active("UI/challengeFailPanel/shareButton"));
    }
}
