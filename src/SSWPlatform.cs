/*
 * Static bridges to Java: each method looks up the current Unity activity and calls a named method
 * on it (SSWInit, SSWUpdateScore or SSWShowRank), passing its own arguments through. The three
 * ShowRank overloads call the same Java name with zero, one or two arguments, so the activity
 * needs a matching overload for each. These calls rely on AndroidJavaClass, so they only work in
 * an Android player.
 */
using UnityEngine;

public class SSWPlatform {

    public static void InitSSW(string appid, string secret)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("SSWInit", appid ,secret);
    }

    public static void ReportScore(string score)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("SSWUpdateScore", score);
    }

    public static void ShowRank()
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("SSWShowRank");
    }

    public static void ShowRank(bool order)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("SSWShowRank",order);
    }

    public static void ShowRank(bool order,string mode)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("SSWShowRank",order,mode);
    }
}
