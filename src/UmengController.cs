using UnityEngine;


public class UmengController {

	public static string channel = null; 

	// 必须先调用初始化，然后才能调用其他方法，不然可能先报空指针异常。
	public static void InitUmeng(string appkey)
	{
		channel="360";
		UMGameAgentInit();
		Agent.CallStatic("startLevel", "Game");
	}

    public static void UmengFeedBack()
    {
        #if UNITY_ANDROID
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        //调用方法
        jInstance.Call("ShowFeedback");
        jInstance.Dispose();
        jo.Dispose();
        #endif
    }

    protected static AndroidJavaClass Agent
    {
        get
        {
            return SingletonHolder.instance_mobclick;
        }
    }

    protected static AndroidJavaObject Context
    {
        get
        {
            return SingletonHolder.instance_context;
        }
    }
    static class SingletonHolder
    {
        public static AndroidJavaClass instance_mobclick;
        public static AndroidJavaObject instance_context;

        static SingletonHolder()
        {
            instance_mobclick = new AndroidJavaClass("com.umeng.analytics.game.UMGameAgent");
            UMGameAnalyticsLibForAndroid.UMGameAnalyticsTool.Init (instance_mobclick);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                instance_context = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public static void UMGameAgentInit()
    {
        Agent.CallStatic("init", Context);
    }

    public static void onResume()
    {
        Agent.CallStatic("onResume", Context);
    }

    public static void onResume(string appkey,string channelId)
    {
        Agent.CallStatic("onResume", Context, appkey, channelId);
    }

    public static void onPause()
    {
        Agent.CallStatic("onPause", Context);
    }

    public static void onKillProcess()
    {
        Agent.CallStatic("onKillProcess", Context);
    }
}
