/*
 * Shares a text and an image to Sina Weibo or to the WeChat timeline, and rewards lives for the
 * first successful shares. Each public Share method picks a message and a file in the persistent
 * data folder. A coroutine then waits for that file before handing off to the platform. Sina also
 * needs a bound account. Results come back through callbacks that are attached only while the
 * component is enabled.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareControl : MonoBehaviour
{
  /// <summary>
  /// Set by each Sina share method and read later by OnShareToSina, so it holds the image of the
  /// most recent Sina request.
  /// </summary>
  string sinaImgPath;
  string shareContentSina = "#坑爹三国#千里跑单骑，跑到半路掉“坑”里啦！各种“坑爹”闯关，地狱式体验，快来陪我一起寻宝吧！点击下载：http://downloads.example/game/game.apk";
  string shareContentWeixin = "#坑爹三国#千里跑单骑，跑到半路掉“坑”里啦！各种“坑爹”闯关，地狱式体验，快来陪我一起寻宝吧!";
  string missionFailMessage = "#坑爹三国#这一关一直过不去，哭死了……求助！";
  string missionSuccessMessage = "#坑爹三国#终于成功滴、完美滴KO啦！哇咔咔！";
  string shareTitleWeixin = "坑爹三国";

  void OnEnable() {
    // Every handler added here is removed in OnDisable; without that, re-enabling the panel would
    // attach a handler twice and reward one share twice.
    SinaWeibo.instance.OnCallBack += OnSinaCallback;
    SinaWeibo.shareToEvent += OnShareToSina;
    SinaWeibo.shareCancelEvent += OnShareToSinaCancel;
    Weixin.instance.OnCallBack += OnWeixinCallback;
    MobclickAgent.onPageStart("share page");
  }

  void OnDisable() {
    SinaWeibo.instance.OnCallBack -= OnSinaCallback;
    SinaWeibo.shareToEvent -= OnShareToSina;
    SinaWeibo.shareCancelEvent -= OnShareToSinaCancel;
    Weixin.instance.OnCallBack -= OnWeixinCallback;
    MobclickAgent.onPageEnd("share page");
  }

  public void ShareToSina() {
    // Only a bound account shares here; otherwise this call just starts authorization and no
    // share, so sharing needs a further call after login.
    if (SinaWeibo.instance.IsBinded) {
      LoadingPanel.self.ShowLoading();
      ShareAndroid.platformType = UniShare.PlatformType.SinaWeibo;
      sinaImgPath = Application.persistentDataPath + "/capture.png";
      StartCoroutine(ExecuteShareToSina(shareContentSina, sinaImgPath));
    } else {
      LoadingPanel.self.ShowLoading();
      SinaWeibo.instance.OnOauthCallBack += OnSinaAuthCallback;
      SinaWeibo.instance.Authorize();
    }
  }
  public void ShareFailToSina() {
    if (SinaWeibo.instance.IsBinded) {
      LoadingPanel.self.ShowLoading();
      ShareAndroid.platformType = UniShare.PlatformType.SinaWeibo;
      sinaImgPath = Application.persistentDataPath + "/mission_fail.png";
      StartCoroutine(ExecuteShareToSina(missionFailMessage, sinaImgPath));
    } else {
      LoadingPanel.self.ShowLoading();
      SinaWeibo.instance.OnOauthCallBack += OnSinaAuthCallback;
      SinaWeibo.instance.Authorize();
    }
  }
  public void ShareSuccessToSina() {
    if (SinaWeibo.instance.IsBinded) {
      LoadingPanel.self.ShowLoading();
      ShareAndroid.platformType = UniShare.PlatformType.SinaWeibo;
      sinaImgPath = Application.persistentDataPath + "/share_success.jpg";
      StartCoroutine(ExecuteShareToSina(missionSuccessMessage, sinaImgPath));
    } else {
      LoadingPanel.self.ShowLoading();
      SinaWeibo.instance.OnOauthCallBack += OnSinaAuthCallback;
      SinaWeibo.instance.Authorize();
    }
  }

  IEnumerator ExecuteShareToSina(string text, string imgPath) {
    // Polls once per frame and opens the share dialog only after the image file exists at that
    // path.
    while (!File.Exists(imgPath)) {
      yield return null;
    }
    AndroidUtil.ShowSinaShareDialog(text, imgPath);
  }

  void OnShareToSina(string msg) {
    // Handles SinaWeibo.shareToEvent by posting the message it delivers together with the image
    // path stored by the latest Sina share call.
    SinaWeibo.instance.ShareWithImage(msg, sinaImgPath);
  }

  void OnShareToSinaCancel() {
    LoadingPanel.self.Dismiss();
  }

  //login callback
  void OnSinaAuthCallback(UniShare.PlatformType pType, bool success) {
    if (success) {
      AndroidUtil.Show("登陆成功");
      MobclickAgent.onEvent("sina login", "success");
    } else {
      AndroidUtil.Show("登陆失败");
      MobclickAgent.onEvent("sina login", "fail");
    }
    LoadingPanel.self.Dismiss();
    // The handler detaches itself, so it answers one authorization.
    SinaWeibo.instance.OnOauthCallBack -= OnSinaAuthCallback;
  }

  // share callback
  void OnSinaCallback(UniShare.ResponseResult res) {
    LoadingPanel.self.Dismiss();
    if (res.returnType == UniShare.ReturnType.Success) {
      // Only the first two successes give lives: at counts 0 and 1 the player gains 2 each, at
      // most 4 in all; the counter rises on every success.
      if (Data.self.SinaShareCount < 2) {
        Data.self.Life += 2;
        PanelManager.self.OnShareSuccess();
      }
      Data.self.SinaShareCount++;
      AndroidUtil.Show("分享成功");
      MobclickAgent.onEvent("sina share", "success");
    } else if (res.returnType == UniShare.ReturnType.Cancel) {
      AndroidUtil.Show("取消分享");
      MobclickAgent.onEvent("sina share", "user cancel");
    } else {
      AndroidUtil.Show("分享失败");
      MobclickAgent.onEvent("sina share", "fail");
    }
  }
  public void ShareToWeixin() {
    // WeChat shares skip the binding check and the loading panel, and keep the image path local
    // since no later callback reads it.
    ShareAndroid.platformType = UniShare.PlatformType.WeChat;
    string imgPath = Application.persistentDataPath + "/capture.png";
    StartCoroutine(ExecuteShareToWeixin(shareContentWeixin, imgPath));
  }

  public void ShareFailToWeixin() {
    ShareAndroid.platformType = UniShare.PlatformType.WeChat;
    string imgPath = Application.persistentDataPath + "/mission_fail.png";
    StartCoroutine(ExecuteShareToWeixin(missionFailMessage, imgPath));
  }

  public void ShareSuccessToWeixin() {
    ShareAndroid.platformType = UniShare.PlatformType.WeChat;
    string imgPath = Application.persistentDataPath + "/share_success.jpg";
    StartCoroutine(ExecuteShareToWeixin(missionSuccessMessage, imgPath));
  }

  IEnumerator ExecuteShareToWeixin(string text, string imgPath) {
    while (!File.Exists(imgPath)) {
      yield return null;
    }
    // Passes the same text as both of the first two arguments and posts to the timeline scene.
    Weixin.instance.ShareWithWebpage(text, text, imgPath, "http://game.example/", WXScene.Timeline);
  }

  void OnWeixinCallback(UniShare.ResponseResult res) {
    if (res.returnType == UniShare.ReturnType.Success) {
      // Uses its own counter, separate from Sina, so WeChat grants two more rewards of 2 lives.
      if (Data.self.WeixinShareCount < 2) {
        Data.self.Life += 2;
        PanelManager.self.OnShareSuccess();
      }
      Data.self.WeixinShareCount++;
      MobclickAgent.onEvent("wexin share", "success");
    } else if (res.returnType == UniShare.ReturnType.Cancel) {
      MobclickAgent.onEvent("weixin share", "user cancel");
    } else {
      MobclickAgent.onEvent("weixin share", "fail");
    }
  }

  public void Back() {
    // Hiding the panel runs OnDisable, which detaches the share callbacks.
    gameObject.SetActive(false);
  }

}
