/*
 * Turns taps on the knock, water and bomb buttons into calls on SanPang and GameManager, and swaps
 * each button's sprite between its pressed and released frames. Knock and water act on press and
 * reset on release. The bomb starts a ten-second cooldown: while bombed is true, Update calls
 * BombCount, which shows the seconds left in bombCount.
 */
using UnityEngine;

public class ActionControl : MonoBehaviour 
{
	public tk2dUIItem qiaoButton, shuiButton, bombButton;
	public tk2dSlicedSprite qiaoImage, shuiImage, bombImage;
	public tk2dTextMesh bombCount;
	public GameObject items;
	public AudioClip booom;

	/// <summary>
	/// True from a bomb press until BombCount reaches ten seconds; while it is set, further bomb
	/// presses are ignored.
	/// </summary>
	private bool bombed;
	private float currentTime, clickTime;
	private int timePass;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(bombed)
		{
			BombCount();
		}
	}

	void OnEnable()
	{
		// Only the knock and water buttons get release handlers, because the bomb reacts on press
		// alone. OnDisable removes each subscription made here, so a disabled controller receives
		// no button events.
		bombButton.OnDownUIItem += OnDown;
		qiaoButton.OnDownUIItem += OnDown;
		shuiButton.OnDownUIItem += OnDown;

		qiaoButton.OnUpUIItem += OnUp;
		shuiButton.OnUpUIItem += OnUp;
	}

	void OnDisable()
	{
		bombButton.OnDownUIItem -= OnDown;
		qiaoButton.OnDownUIItem -= OnDown;
		shuiButton.OnDownUIItem -= OnDown;

		qiaoButton.OnUpUIItem -= OnUp;
		shuiButton.OnUpUIItem -= OnUp;
	}
	
	void OnDown(tk2dUIItem item)
	{
		// Presses are ignored while GameManager has clicks turned off, for example for two seconds
		// after a bomb is knocked.
		if(GameManager._instance.clickable)
		{
		if(item == qiaoButton)
		{
			qiaoImage.SetSprite("Knock2");
			SanPang._instance.Knock();
		}
		else if(item == shuiButton)
		{
			shuiImage.SetSprite("Water2");
			SanPang._instance.Water();
		}
		else if( item == bombButton)
		{
			// A bomb press during the cooldown, or while the items object is inactive, does
			// nothing.
			if(!bombed&&items.activeSelf)
			{
				audio.PlayOneShot(booom);
				// Level time of the press; BombCount measures the countdown from this value.
				clickTime = Time.timeSinceLevelLoad;

				bombImage.SetSprite("炸弹1");
				bombCount.gameObject.SetActive(true);

				bombCount.text = "10";
				
				bombed = true;

				GameManager._instance.ResetItems();

			}
		}
      }
	}

	void OnUp(tk2dUIItem item)
	{
		// Releasing either tool calls GaoShuiGoBack before that tool's sprite is restored.
		if(item == qiaoButton||item ==shuiButton)
			SanPang._instance.GaoShuiGoBack();

		if(item == qiaoButton)
		{
			qiaoImage.SetSprite("Knock1");
			SanPang._instance.SetGaoShui(true);

		}
		else if( item == shuiButton)
		{
			shuiImage.SetSprite("Water1");
			SanPang._instance.SetGaoShui(true);
		}
	}

	void BombCount()
	{
		// The whole seconds passed since the click: a click at 3.9s and a current time of 4.1s give 0.
		timePass = (int)(Time.timeSinceLevelLoad - clickTime);

		// The label shows 10 minus the elapsed seconds, so 3 seconds after the press it reads "7".
		// At 10 the label hides, the bomb sprite changes and bombed is cleared, which allows a new
		// bomb press.
		switch(timePass)
		{
		case 1:
			bombCount.text = "9";
			break;
		case 2:
			bombCount.text = "8";
			break;
		case 3:
			bombCount.text = "7";
			break;
		case 4:
			bombCount.text = "6";
			break;
		case 5:
			bombCount.text = "5";
			break;
		case 6:
			bombCount.text = "4";
			break;
		case 7:
			bombCount.text = "3";
			break;
		case 8:
			bombCount.text = "2";
			break;
		case 9:
			bombCount.text = "1";
			break;
		case 10:
			bombCount.gameObject.SetActive(false);
			bombImage.SetSprite("炸弹2");
			bombed = false;
			break;
		}
	}
}
