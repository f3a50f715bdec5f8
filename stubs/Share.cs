// Stand-in for the Weibo and WeChat sign-in and share SDKs (UniShare) and their Android helpers:
// no network or phone here. Sign-in binds at once and answers success (the binding is kept in
// PlayerPrefs, as the SDK keeps its token on the phone); a share answers Success when its image
// file exists, else Fail; the Weibo share dialog sends its text at once, as if the user pressed
// send; a toast logs one line.
using System;
using System.IO;
using UnityEngine;

namespace UniShare
{
    public enum PlatformType
    {
        SinaWeibo,
        WeChat
    }

    public enum ReturnType
    {
        Success,
        Cancel,
        Fail
    }

    public class ResponseResult
    {
        public ReturnType returnType;

        /// <summary>
        /// Success when the shared image exists.
        /// </summary>
        internal static ResponseResult ForImage(string platform, string imagePath)
        {
            ResponseResult result = new ResponseResult();
            result.returnType = File.Exists(imagePath) ? ReturnType.Success : ReturnType.Fail;
            Debug.Log(platform + ": share " + Path.GetFileName(imagePath) + ": " + result.returnType);
            return result;
        }
    }
}

public enum WXScene
{
    Session,
    Timeline
}

public static class ShareAndroid
{
    public static UniShare.PlatformType platformType;
}

public class SinaWeibo
{
    const string TokenKey = "SinaWeiboToken";
    public static readonly SinaWeibo instance = new SinaWeibo();
    public static event Action<string> shareToEvent;
    public static event Action shareCancelEvent;
    public event Action<UniShare.ResponseResult> OnCallBack;
    public event Action<UniShare.PlatformType, bool> OnOauthCallBack;

    public bool IsBinded
    {
        get { return PlayerPrefs.HasKey(TokenKey); }
    }

    public void Authorize()
    {
        PlayerPrefs.SetString(TokenKey, "bound");
        Debug.Log("weibo: signed in");
        if (OnOauthCallBack != null)
            OnOauthCallBack(UniShare.PlatformType.SinaWeibo, true);
    }

    public void ShareWithImage(string text, string imagePath)
    {
        UniShare.ResponseResult result = UniShare.ResponseResult.ForImage("weibo", imagePath);
        if (OnCallBack != null)
            OnCallBack(result);
    }

    internal static void SendShareDialog(string text)
    {
        if (shareToEvent != null)
            shareToEvent(text);
    }
}

public class Weixin
{
    public static readonly Weixin instance = new Weixin();
    public event Action<UniShare.ResponseResult> OnCallBack;

    public void ShareWithWebpage(string title, string description, string imagePath, string url, WXScene scene)
    {
        UniShare.ResponseResult result = UniShare.ResponseResult.ForImage("wechat", imagePath);
        if (OnCallBack != null)
            OnCallBack(result);
    }
}

public static class AndroidUtil
{
    public static void Show(string toast)
    {
        Debug.Log("toast: " + toast);
    }

    public static void ShowSinaShareDialog(string text, string imagePath)
    {
        Debug.Log("weibo: share dialog: send");
        SinaWeibo.SendShareDialog(text);
    }
}
