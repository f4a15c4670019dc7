/*
 * Reacts when a bomb item is touched by the object named "Gao" or "Shui". A knock counts a bomb,
 * calls GameManager.KillTime and blocks input for two seconds. It then plays the explosion 0.2 s
 * later and recycles the item after 0.43 s. Water recycles the item at once. Enabling the object
 * restores its idle animation.
 */
using UnityEngine;

public class Bomb : MonoBehaviour 
{
	tk2dSpriteAnimator bombAnim;

	void Awake()
	{
		bombAnim = GetComponent<tk2dSpriteAnimator>();
	}

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
			
	}

	void OnEnable()
	{
		ResetBomb();
	}

	void OnTriggerEnter2D (Collider2D item) 
	{
		if(item.gameObject.name == "Gao")
		{
			GetKnocked();
		}
		else if(item.gameObject.name == "Shui")
		{
			WaterBomb();
		}
	}

	void GetKnocked()
	{
		ScoreManager._instance.bombNum ++;
		GameManager._instance.KillTime();
		GameManager._instance.BoomDisableClick();

		SanPang._instance.SetGaoShui(false);

		Invoke ("BombBomm" ,0.2f);

		SanPang._instance.relaxTime = 2;
		SanPang._instance.Relax();
		Invoke ("WaitRecycle" , 0.43f);
	}

	void BombBomm()
	{
		bombAnim.Play("Bommm");
		SanPang._instance.ZhaHui();
		SanPang._instance.PlayBombSound();
	}

	void WaitRecycle()
	{
		Items._instance.RecycleItem();
	}

	void WaterBomb()
	{
		Items._instance.RecycleItem();
		SanPang._instance.SetGaoShui(false);
	}
	void ResetBomb()
	{
		bombAnim.Play("Bomb");
	}
}
