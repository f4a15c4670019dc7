/*
 * Drives the game flow. GameStart switches from the start screen to play, and GameOver stops input
 * and shows the time-over banner. From two seconds later, a click raises the tail, opens the end
 * screen and puts the tail back. The class also holds the click gate that other scripts check, the
 * timed golden mode that swaps the items for golden bricks, and the bomb reset that briefly turns
 * off the items.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start, so other scripts must not use it before this Start has run.
	/// </summary>
	public static GameManager _instance;
	public tk2dTiledSprite timeline;
	public GameObject timeGold;
	public GameObject actioncontroller;
	public GameObject startScreen;
	public GameObject endScreen;
	public GameObject tail;
	public GameObject timeOver;
	public GameObject sanPang;
	public GameObject items;
	public GameObject goldenBricks;
	public GameObject goldenBG;
	public GameObject bombAnims;

	public AudioClip onGameBGM;
	public AudioClip gameOverS;
	private AudioSource BGM;

	public float goldenTime;
	public float gainTimeAmount;
	public float killTimeAmount;
	public bool endGame;
	public bool clickable = true;
	// Use this for initialization
	void Start () 
	{
		BGM = gameObject.GetComponent<AudioSource>();

		_instance = this;
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1,0.3f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		ClickToEnd();
	}

	public void BoomDisableClick()
	{
		clickable = false;
		// Clicks come back two seconds later through BoomEnableClick.
		Invoke ("BoomEnableClick" , 2);
	}

	void BoomEnableClick()
	{
		clickable = true;
	}

	public void ChangeMode()
	{
		items.SetActive(false);
		goldenBG.SetActive(true);
		goldenBricks.SetActive(true);
		// Golden mode lasts goldenTime seconds, after which ChangeBack restores the normal items.
		Invoke("ChangeBack", goldenTime);
	}

	void ChangeBack()
	{
		items.SetActive(true);
		goldenBG.SetActive(false);
		goldenBricks.SetActive(false);
	}

	public void ResetItems()
	{
		bombAnims.SetActive(true);
		Invoke("SetBombAnimDisable",0.35f);
		StartCoroutine(Reset());

	}

	/// <summary>
	/// Turning items off for one frame and then on again makes their OnEnable run again, which for
	/// Bomb resets its animation.
	/// </summary>
	IEnumerator Reset()
	{
		items.SetActive(false);
		yield return null;
		items.SetActive(true);
	}

	void SetBombAnimDisable()
	{
		bombAnims.SetActive(false);
	}

	public void GainTime()
	{
		TimeCount.TimePlus(timeline, gainTimeAmount);
	}

	public void KillTime()
	{
		TimeCount.TimePlus(timeline, killTimeAmount);
	}

	public void GameStart()
	{
		BGM.clip = onGameBGM;
		BGM.Play();

		sanPang.SetActive(true);


		startScreen.SetActive(false);
		actioncontroller.SetActive(true);
		actioncontroller.GetComponent<ActionControl>().enabled = true;
		timeGold.SetActive(true);

		Invoke("RecycleTail",1.1f);
	}

	public void GameOver()
	{
		BGM.clip = null;
		BGM.PlayOneShot(gameOverS);

		iTween.MoveTo(timeOver , iTween.Hash("y" , -0.4f , "time" , 1f , "easetype" , "easeOutBack")); 
		Invoke ("SetGameOver" , 2);
		// Disabling ActionControl runs its OnDisable, which removes the button handlers.
		actioncontroller.GetComponent<ActionControl>().enabled = false;

		SanPang._instance.SaQian();
	}

	void SetGameOver()
	{
		endGame = true;
	}

	void ClickToEnd()
	{
		if(endGame)
		{
			// The first left click after SetGameOver starts the exit; endGame is cleared so later
			// clicks do nothing.
			if(Input.GetMouseButtonDown(0))
			{
				iTween.MoveTo(tail , iTween.Hash("y" , 12f, "time" , 1f , "easetype" , "linear")); 
				
				Invoke("GameOff",0.5f);
				Invoke("RecycleTail",1.1f);
				
				endGame = false;
			}
		}
	}

	void GameOff()
	{
		timeOver.transform.position = new Vector3(0,8,-7);

		endScreen.SetActive(true);
		actioncontroller.SetActive(false);
		timeGold.SetActive(false);
	}

	void RecycleTail()
	{
		tail.transform.position = new Vector3(0,-12,-9.6f);
	}

}
