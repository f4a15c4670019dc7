/*
 * Runs the end-of-game screen. It shows the coins from ScoreManager and slides in five detail rows
 * with their counts and points. It then counts the displayed total up to coins plus those points
 * and saves a new best to PlayerPrefs under "HistoryScore". The share and continue handlers attach
 * only after that count finishes. The first continue tap slides the rows out and shows the APM
 * board; the next tap fades out and reloads the "SanPang" scene.
 */
using UnityEngine;
using System.Collections;

public class EndScreenManager : MonoBehaviour 
{
	public GameObject[] details;
	public tk2dTextMesh[] detailNumT;
	public tk2dTextMesh[] detailScoreT;
	public tk2dTextMesh finalScoreT;
	public tk2dTextMesh historyScoreT;
	public tk2dTextMesh APMText;
	public tk2dTextMesh APMPercent;

	public GameObject APMBoard;
	public GameObject breakScore;
	public tk2dUIItem shareButton;
	public tk2dUIItem continueButton;
	public AudioClip dengdengdeng;
	public AudioClip compSound;
	public tk2dTiledSprite backImage;
	public int backSpeed;

	/// <summary>
	/// Five entries in the order bombs, bricks, golden bricks, big golden bricks and meters;
	/// SetDetails and GetNum assume exactly five.
	/// </summary>
	private int[] detailNum = new int[5];
	private int[] detailScore = new int[5];
	/// <summary>
	/// Sum of all detail points; it starts at zero and GetNum adds to it once.
	/// </summary>
	private int detailCount;
	private int finalScore;
	private int historyScore;
	private int APMNum;
	private bool APMShowed;
	// Use this for initialization
	void Start () 
	{
		historyScore = PlayerPrefs.GetInt("HistoryScore",0);
		historyScoreT.text = historyScore + string.Empty;

		APMShowed = false;

		StartCoroutine("DetailsShow");
	}

	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		BackChange();
	}

	IEnumerator DetailsShow()
	{
		finalScoreT.text = ScoreManager._instance.golden + string.Empty;
		
		yield return new WaitForSeconds(0.7f);

		GetNum();

		audio.PlayOneShot(dengdengdeng);

		for(int i = 0 ; i < details.Length ; i ++)
		{
			iTween.MoveTo(details[i],iTween.Hash("x", -2f , "time" , 0.6f , "islocal", true)); 
			yield return new WaitForSeconds(0.1f);
		}

		FinalScoreShow();
		StartCoroutine("FinalScoreShow");
	}

	IEnumerator FinalScoreShow()
	{
		finalScore = ScoreManager._instance.golden;
		
		float temp = finalScore;

		// Example: 200 coins with 800 detail points give a target of 1000.
		finalScore = finalScore + detailCount;

		yield return new WaitForSeconds(0.8f);

		while(temp < finalScore)
		{
			// The count rises by finalScore units per second, so going from 200 to 1000 takes
			// about 0.8 s. The line after the loop writes the exact total over any overshoot.
			temp += Time.deltaTime * finalScore;
			finalScoreT.text = (int)temp + string.Empty;
			yield return null;
		}

		finalScoreT.text = finalScore + string.Empty;

		audio.PlayOneShot(compSound);

		// Only a strictly higher total replaces the stored best and shows the record badge.
		if(finalScore > historyScore)
			{
			historyScore = finalScore;
			historyScoreT.text = finalScore + string.Empty;
				PlayerPrefs.SetInt("HistoryScore",historyScore);
			breakScore.SetActive(true);
			audio.Play();
			}

		shareButton.OnClickUIItem += OnClick;
		continueButton.OnClickUIItem += OnClick;
	}

	void SetDetails()
	{
		for(int i = 0 ; i < 5 ; i ++)
		{
			detailNumT[i].text = detailNum[i] + string.Empty;
			detailScoreT[i].text = detailScore[i] + string.Empty;
		}
	}

	void GetNum()
	{
		detailNum[0] = ScoreManager._instance.bombNum;
		detailNum[1] = ScoreManager._instance.brickNum;
		detailNum[2] = ScoreManager._instance.gBrickNum;
		detailNum[3] = ScoreManager._instance.bigGBrickNum;
		detailNum[4] = ScoreManager._instance.meter;

		// Points per item are 10 per bomb, 50 per brick, 100 per golden brick, 500 per big golden
		// brick and 10 per meter; for example, 3 bricks give 150.
		detailScore[0] = detailNum[0] * 10;
		detailScore[1] = detailNum[1] * 50;
		detailScore[2] = detailNum[2] * 100;
		detailScore[3] = detailNum[3] * 500;
		detailScore[4] = detailNum[4] * 10;

		for(int i = 0 ; i < detailScore.Length ; i ++)
		{
			detailCount = detailCount + detailScore[i];
		}

		SetDetails();
		Debug.Log(detailCount);

	}

	void OnClick(tk2dUIItem item)
	{
		if(item == shareButton)
		{
			EasySDK.CallShare("我在三胖的带领下挖到了" + finalScore + "个金币，还差一点就能造核弹了，嗯~");
			
		}

		if (item == continueButton)
		{
			// APMShowed switches the continue button from showing the APM board to replaying the
			// game.
			if(!APMShowed)
			{
				continueButton.OnClickUIItem -= OnClick;
			StartCoroutine("APMShow");

				APMShowed = true;
				
				continueButton.OnClickUIItem += OnClick;
			}
			else if(APMShowed)
			{
				ReplayGame();
			}
		}
	}

	IEnumerator APMShow()
	{
		Debug.Log("SPMShow");
		SetAPM();

		for(int i = 0 ; i < details.Length ; i ++)
		{
			iTween.MoveTo(details[i],iTween.Hash("x", 5f , "time" , 0.6f , "islocal", true)); 
			yield return new WaitForSeconds(0.1f);

			continueButton.gameObject.GetComponent<tk2dUISoundItem>().clickButtonSound = null;

		}

		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(APMBoard,iTween.Hash("x", 0f , "time" , 0.5f)); 
		
		yield return new WaitForSeconds(0.5f);
	}

	void ReplayGame()
	{
		Debug.Log("ReplayGame");

		iTween.CameraFadeTo(1, 0.3f);

		Invoke("Reload", 0.3f);
	}

	void Reload()
	{
		Application.LoadLevel ("SanPang");
	}

	void SetAPM()
	{
		// Meters divided by 0.8, truncated; 200 meters gives 250.
		APMNum = (int)(ScoreManager._instance.meter / 0.8f);
		APMText.text = APMNum + string.Empty;

		SetAPMPercent(APMNum);
	}

	void SetAPMPercent(int num)
	{
		// Maps APM to a fixed percent string in bands of 50. For example, 250 falls in the 250–299
		// band and shows "87", and any value from 300 up shows "94".
		if(num < 150)
		APMPercent.text = "18";
			else if (150 <= num && num < 200)
			APMPercent.text = "36";
			else if (200 <= num && num < 250)
			APMPercent.text = "55";
			else if (250 <= num && num < 300)
			APMPercent.text = "87";
			else
			APMPercent.text = "94";

	}

	void BackChange()
	{
		// Grows the tiled background each frame by backSpeed per second in width and half that in
		// height, so the tiles appear to drift.
		backImage.dimensions = new Vector2(backImage.dimensions.x + Time.deltaTime * backSpeed, backImage.dimensions.y + Time.deltaTime * backSpeed/2);
	}
}
