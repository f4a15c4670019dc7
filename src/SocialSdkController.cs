/*
 * Sends share setup and share requests to the initShare and openShare methods of the current
 * Android activity; the one-argument OpenShare sends an empty title.
 */
using UnityEngine;

public class SocialSdkController {

    public static void InitSocial(string umengAppKey, string title, string content, string url, bool useQQ, bool useWeixin, bool useWeibo)
    {
        // This object array becomes Call's parameter array, so initShare receives seven separate
        // arguments in this order.
        object[] args = new object[] { umengAppKey, title, content, url, useQQ, useWeixin, useWeibo};
        //获取实例  
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        //调用方法  
        jInstance.Call("initShare", args);
    }

    public static void OpenShare(string shareContent,string shareTitle)
    {
        Debug.Log(shareTitle);
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        //调用方法  
        jInstance.Call("openShare", new string[] { shareContent,shareTitle });
    }

    public static void OpenShare(string shareContent)
    {
        OpenShare(shareContent, string.Empty);
    }

}
