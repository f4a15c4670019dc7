using UnityEngine;

public class StartScreenManager : MonoBehaviour {
	public GameObject tail;
	public tk2dUIItem startButton;//开始按钮
	public tk2dUIItem muteButton;//声音开关按钮
	public tk2dUIItem shareButton;//分享按钮
	public tk2dSlicedSprite startImage;//开始按钮图片
	public tk2dSlicedSprite muteImage;//声音开关图片
	public tk2dSlicedSprite shareImage;//分享图片
	public tk2dTextMesh BestScore;//最高分
	public tk2dTextMesh bestShadow;//最高分阴影
	int muteNum;//静音值 0/1
	
	void Awake(){
		// A missing key gives 1, which means sound on. Any stored value other than 0 or 1 leaves
		// the sprite and volume unchanged.
		muteNum = PlayerPrefs.GetInt("MuteNum", 1);//读取静音值 初始为1
		if (muteNum == 0) {//如果为0则静音
			muteImage.SetSprite("静音");
			AudioListener.volume = 0;
		} else if (muteNum == 1) {//如果为1则有声
			muteImage.SetSprite("声音");
			AudioListener.volume = 1;
		}
	}
	
	void Start () {
		string score = PlayerPrefs.GetInt("HistoryScore", 0)+"";//读取历史最高分 初始为0
		bestShadow.text = score;//改变阴影文字为历史最高分
		BestScore.text = score;//改变显示文字为历史最高分
	}
	
	void Update () {
	}
	
	/// <summary>
	/// OnDisable removes exactly these handlers, so turning the object on again does not fire them
	/// twice.
	/// </summary>
	void OnEnable(){//事件侦听
		startButton.OnClickUIItem += OnClick;
		muteButton.OnClickUIItem += OnClick;
		muteButton.OnDownUIItem += OnDown;
		shareButton.OnDownUIItem += OnDown;
		shareButton.OnClickUIItem += OnClick;
	}
	
	void OnDisable(){//关闭侦听
		startButton.OnClickUIItem -= OnClick;//点击开始按钮侦听
		muteButton.OnClickUIItem -= OnClick;//点击声音开关按钮侦听
		muteButton.OnDownUIItem -= OnDown;//按下声音开关按钮侦听
		shareButton.OnDownUIItem -= OnDown;//按下分享按钮侦听
		shareButton.OnClickUIItem -= OnClick;//点击分享按钮侦听
	}
	
	void OnClick(tk2dUIItem item){
		if (item == startButton) {//开始按钮按下时
			startImage.SetSprite("按下开始");//开始按钮为按过程度
			GameStart();//开始游戏
		}
		if (item == muteButton) {//声音开关按钮按下时
			Mute();//开关声音
		}
		if (item == shareButton) {//分享按钮按下时
			shareImage.SetSprite("分享");//分享图片为分享
			EasySDK.CallShare("三胖都去挖矿了，你还在等什么？还不去挖？");//调用SDK分享内容
		}
	}
	
	void OnDown(tk2dUIItem item){
		if (item == muteButton) {//当按下声音按钮时
			// The pressed sprite is chosen by the current sprite's name, so these strings must
			// match the atlas names exactly.
			if (muteImage.CurrentSprite.name == "声音") {//如果是开声状态
				muteImage.SetSprite("按下声音");//图片为按下声音
			} else if (muteImage.CurrentSprite.name == "静音") {//如果是静音状态
				muteImage.SetSprite("按下静音");//图片为按下静音
			}
		} else if (item == shareButton) {//当按下分享按钮时
			shareImage.SetSprite("按下分享");//图片为按下分享
		}
	}
	
	void GameStart(){//游戏开始函数
		iTween.MoveTo(tail,iTween.Hash("y",12f,"time",1f,"easetype","linear"));//尾巴开始向上移动，动画时间为1.0秒
		// GameOn runs at 0.5 s, halfway through the 1 s tail move.
		Invoke("GameOn",0.5f);//延迟0.5秒调用GameOn函数
	}

	void GameOn(){
		GameManager._instance.GameStart();//通知GameManager开始
	}
	
	void Mute(){//声音开关函数
		// Only exact volumes of 0 and 1 are handled. Any other volume makes this do nothing.
		if (AudioListener.volume == 0) {//当听者的声音大小等于0时
			AudioListener.volume = 1;//听者声音大小为1
			// The stored value is the new volume as an int, 1 for sound and 0 for mute, which is
			// what Awake reads.
			PlayerPrefs.SetInt("MuteNum", (int)AudioListener.volume);//保存数据信息 -》表示没有静音，下次打开游戏也是没有静音
			muteImage.SetSprite("声音");//图片为声音
		} else if(AudioListener.volume == 1) {//如果听者的声音大小等于1
			AudioListener.volume = 0;//听者声音大小=0
			PlayerPrefs.SetInt("MuteNum", (int)AudioListener.volume);//保存静音数据》表示静音，下次打开游戏也是静音
			muteImage.SetSprite("静音");//图片为静音
		}
	}
}
