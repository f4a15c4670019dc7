using UnityEngine;

public class TimeCount : MonoBehaviour {
	public static TimeCount _instance;//声明单例引用
	public tk2dTiledSprite timeLine;//总时间条
	public tk2dTiledSprite goldLine;//金子时间条
	public float timeCount;//时间减少量
	public float goldTimeCount;//金子时间减少量
	void Awake () {//先于Start方法运行
		// This is set in Awake so other scripts can use _instance in their own Start.
		_instance = this;//允许外部调用
	}
	
	void Start () {
		timeLine.dimensions = new Vector2(450,32);//总时间条长度初始化为450
		KillTime();//计时总时间条长度开始减小
	}
	
	void Update () {
	}
	
	void OnEnable(){
	}
	
	void KillTime(){//总时间条长度减小的动画，Start后开始调用
		// The bar loses timeCount every 0.5 s. For example, timeCount 15 empties 450 in 30 steps,
		// which is 15 s. A timeCount of zero or less never reaches GameOver.
		timeLine.dimensions=new Vector2(timeLine.dimensions.x-timeCount, 32);//总时间条长度小于初始量
		if (timeLine.dimensions.x>0) {//当总时间条长度还没有到底
			Invoke("KillTime", 0.5f);//延迟0.5秒再次执行总时间条长度减小动画函数
		}else{
			GameManager._instance.GameOver();
		}
	}
	
	public void ResetGoldenTime(){//出现金光闪闪的时间条初始化
		goldLine.dimensions = new Vector2(450,32);
		// A loop still running from an earlier call stops, so the bar always shrinks at one pace.
		CancelInvoke("KillGoldenTime");
		KillGoldenTime();
	}
	
	void KillGoldenTime(){//金光闪闪的时间条减小，要在出现这个金子后开始计时
		goldLine.dimensions=new Vector2(goldLine.dimensions.x-goldTimeCount, 32);//金子时间条长度减小
		if (goldLine.dimensions.x>0) {//当金子时间条长度还没有到底
			Invoke("KillGoldenTime", 0.1f);//延迟0.1秒再次执行金子时间条长度减小函数
		}
	}
	
	/// <summary>
	/// The result is kept between 0 and 450. For example, 440 + 20 gives 450, and 10 - 30 gives 0.
	/// </summary>
	public static void TimePlus(tk2dTiledSprite tts, float amount){//修改时间条长度，dimensions的x关键
		if (tts.dimensions.x+amount >= 450) {//如果加后的长度大于初始长度
			tts.dimensions = new Vector2(450, 32);//设为初始长度
		} else if (tts.dimensions.x+amount <= 0) {//如果加后的长度小于0
			tts.dimensions = new Vector2(0, 32);//设为0
		} else {//加后的长度在一个正常范围内
			tts.dimensions = new Vector2(tts.dimensions.x+amount, 32);//设为加后的长度
		}
	}
}
