/*
 * Keeps the distance and gold totals and writes each to two text meshes with the same text.
 * SetMeter adds one metre and SetScore adds any amount, and each then refreshes the text. OnEnable
 * resets only the text to zero, not meter or golden.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public static ScoreManager _instance;
	public tk2dTextMesh meterNum;
	public tk2dTextMesh meterS;
	public tk2dTextMesh goldenNum;
	public tk2dTextMesh goldenS;
	public int meter;
	public int golden;
	public int brickNum;
	public int gBrickNum;
	public int bigGBrickNum;
	public int bombNum;
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable(){//初始化
		SetZero();
	}
	
	public void SetMeter(){//设置米数
		meter++;
		ShowScore();
	}
	
	public void SetScore(int num){//设置金币数
		golden = golden+num;
		ShowScore();
	}
	
	void ShowScore(){//显示信息
		meterS.text =  meter+"m";
		meterNum.text = meter+"m";
		goldenS.text = golden+"";
		goldenNum.text = golden+"";
	}
	
	public void SetZero(){//全部显示为0
		meterS.text = "0m";
		meterNum.text = "0m";
		goldenS.text = "0";
		goldenNum.text = "0";
	}
}
