/*
 * When the object named "Gao" hits a golden brick, SanPang relaxes for 0.22 s and the brick flies
 * off. ScoreManager.SetScore receives 150, and Goldens recycles its oldest item.
 */
using UnityEngine;

public class GoldenBrick : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D (Collider2D item) {
		
		if(item.gameObject.name == "Gao")
		{
			SanPang._instance.relaxTime = 0.22f;
			SanPang._instance.Relax();
			SanPang._instance.SetGaoShui(false);
			KnockBrick();
		}
	}

	void KnockBrick()
	{
		SanPang._instance.GoldenBrickFly();
		
		SanPang._instance.PlayJinKuaiSound();
		ScoreManager._instance.SetScore(150);
		Goldens._instance.RecycleItem();
	}
}
