using UnityEngine;
using System.Runtime.InteropServices;


public class EasySDK : MonoBehaviour
{

            [DllImport ( "__Internal" )]
            public static extern void _umengShare(string shareContent);
    		[DllImport ("__Internal")]
    		public static extern void _umengFeedBack();
    		[DllImport ("__Internal")]
    		public static extern void _initAds(int adsPoint );
    		[DllImport ("__Internal")]
    		public static extern void _showAds();
    		[DllImport ("__Internal")]
    		public static extern void _hideAds();
    		[DllImport ("__Internal")]
    		public static extern void _purchases(string productID);

    public string umengAppKey = "YOUR_UMENG_APPKEY";
    public bool shareUseQQ = true;
    public bool shareUseWeixin = true;
    public bool shareUseWeibo = true;
    public string weixinAppId = "YOUR_WEIXIN_APPID";
    public string weixinAppSecret = "YOUR_WEIXIN_APPSECRET";
    public string qqAppId = "YOUR_QQ_APPID";
    public string qqAppSecret = "YOUR_QQ_APPSECRET";

    public string shareTitle = "分享标题";
    private string shareContent = "分享内容";
    public string shareUrl = "http://www.game-studio.example";

    private string mmpayAppId = "YOUR_MMPAY_APPID";
    private string mmpayAppSecret = "YOUR_MMPAY_APPSECRET";

    // 蜘蛛网的APPID
    public string sswAppID = "YOUR_SSW_APPID"; 
    // 蜘蛛网的长密码
    private string sswAppSecret = string.Empty;

    public Texture2D shareimg;

	//芒果adsKey
	private string adsMogoKey = "YOUR_ADSMOGO_KEY";

    private static EasySDK instance;

    public static EasySDK Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (EasySDK)FindObjectOfType(typeof(EasySDK));
                if (instance == null)
                    instance = new GameObject("EasySDK").AddComponent<EasySDK>();
            }

            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (instance != this)
            {
                Destroy(gameObject);
                return;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        UmengController.InitUmeng(umengAppKey);

        UmengController.onResume(umengAppKey, UmengController.channel);

        SocialSdkController.InitSocial(umengAppKey, shareTitle, shareContent, shareUrl, shareUseQQ, shareUseWeixin, shareUseWeibo);
    }

    void OnApplicationPause(bool pauseStatus)
    {
		if(pauseStatus)
        	UmengController.onPause();
		else
			UmengController.onResume(umengAppKey, UmengController.channel);
    }

    void OnApplicationQuit()
    {
        UmengController.onKillProcess();
    }

    #region 分享 //-

    private void UmengShare(string shareContent)
    {
        SocialSdkController.OpenShare(shareContent);
    }

    private void UmengShare(string shareContent, string shareTitle)
    {
        SocialSdkController.OpenShare(shareContent, shareTitle);
    }

    #endregion

    #region 友盟反馈//-

    private void UmengFeedBack()
    {
        UmengController.UmengFeedBack();
    }

    #endregion

    #region 对外调用//-

    public static void CallShare(string shareContent)
    {
        instance.UmengShare(shareContent);
    }

    public static void CallShare(string shareContent, string shareTitle)
    {
        instance.UmengShare(shareContent, shareTitle);
    }

    public static void CallFeedBack()
    {
        instance.UmengFeedBack();
    }



	public static void CallInitAds(int adsPoint)
	{
        #if UNITY_ANDROID
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("initAds", adsPoint);
        #endif
    }

    public static void CallShowAds()
    {
        #if UNITY_ANDROID
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("showAds");
        #endif
    }

    public static void CallHideAds()
	{
        #if UNITY_ANDROID
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("hideAds");
        #endif
    }

    public static void CallPurchases(string payCode)
	{
        #if UNITY_ANDROID
        AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jInstance = jo.GetStatic<AndroidJavaObject>("currentActivity");
        jInstance.Call("purchases", payCode);
        #endif
    }
    #endregion


    public void SSWSdkConfig(string orientationStr)
    {
        SSWPlatform.InitSSW(sswAppID, sswAppSecret);
    }

    public void ShareCallBackSuccess()
    {
        Debug.Log("UnityShareCallBackSuccess");
    }

    public void ShareCallBackFailed()
    {
        Debug.Log("UnityShareCallBackFailed");
    }



    public void PaySuccess(string paycode)
    {
        Debug.Log("PaySuccess" + paycode);
    }

    public void PayFailed(string Reason)
    {
        Debug.Log("PayFailed" + Reason);
    }

}
