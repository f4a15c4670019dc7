/*
 * Picks a random rock kind when enabled, each kind with its own hit count and score, and lets hits
 * from the collider named Gao wear the rock down. Golden kinds change their picture after each
 * hit. The hit that finds no life left adds the score, counts the rock and recycles the item. The
 * big golden kind also turns on a shine child while it is active.
 */
using UnityEngine;

public class Rock : MonoBehaviour {
	public GameObject shine;
	public int nrLifeNum;
	public int grLifeNum;
	public int bgrLifeNum;

	private tk2dSprite rockSp;
	private float randomNum;
	private int lifeNum;
	private int scoreNum;

	void Awake () {
		rockSp = GetComponent<tk2dSprite> ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		SelectRock ();
		// This is checked after SelectRock so it sees the freshly chosen kind.
		if (rockSp.CurrentSprite.name.Contains("BigGoldenRock")) {
			shine.SetActive (true);
		}
	}

	void OnDisable() {
		shine.SetActive (false);
	}

	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.gameObject.name == "Gao") {
			KnockRock ();
			SanPang._instance.relaxTime = 0.22f;
			SanPang._instance.Relax ();
			SanPang._instance.SetGaoShui (false);
		} else if (obj.gameObject.name == "Shui" && rockSp.CurrentSprite.name != "NormalRock") {
			Items._instance.RecycleItem ();
			SanPang._instance.SetGaoShui (false);
		}
	}

	//岩の種類がランダムに選択される
	void SelectRock () {
		// Roll 0 to 10: below 7 gives a normal rock (70%), 7 to 9 a golden rock (20%), and 9 or
		// more a big golden rock (10%).
		randomNum = Random.Range (0f, 10f);
		if (randomNum < 7f) {
			rockSp.SetSprite ("NormalRock");
			lifeNum = nrLifeNum;
			scoreNum = 100;
		} else if (randomNum >= 7f && randomNum < 9f) {
			rockSp.SetSprite ("GoldenRock");
			lifeNum = grLifeNum;
			scoreNum = 300;
		} else if (randomNum >= 9f) {
			rockSp.SetSprite ("BigGoldenRock");
			lifeNum = bgrLifeNum;
			scoreNum = 1500;
		}
	}

	//岩が壊された時
	void KnockRock() {
		// A rock that starts with n life breaks on hit n+1. With grLifeNum 2, the first hits bring
		// it to 1 and then 0, swapping to GoldenRock1 and then GoldenRock2, and the third hit
		// scores 300. A normal rock only counts down, with no sound or picture change.
		if (lifeNum > 0) {
			lifeNum--;
			// BigGoldenRock must be tested first, because Contains("GoldenRock") also matches the
			// big kind's sprite names.
			if (rockSp.CurrentSprite.name.Contains ("BigGoldenRock")) {
				SanPang._instance.PlayDaZhuanSound ();
				SetBigGoldenRockImage (lifeNum);
			} else if (rockSp.CurrentSprite.name.Contains ("GoldenRock")) {
				SanPang._instance.PlayXiaoZhuanSound ();
				SetGoldenRockImage (lifeNum);
			}
		} else if (lifeNum == 0) {
			if (rockSp.CurrentSprite.name.Contains ("BigGoldenRock")) {
				SanPang._instance.GoldenBrickFly ();
				ScoreManager._instance.bigGBrickNum++;
			} else if (rockSp.CurrentSprite.name.Contains ("GoldenRock")) {
				SanPang._instance.GoldenCoinFly ();
				ScoreManager._instance.gBrickNum++;
			} else {
				SanPang._instance.GoldenCoinFly ();
				ScoreManager._instance.brickNum++;
			}
			SanPang._instance.PlayQianSound ();
			ScoreManager._instance.SetScore (scoreNum);
			Items._instance.RecycleItem ();
		}
	}

	/// <summary>
	/// Maps remaining life 8 down to 0 onto pictures 1 to 9. Any other value leaves the picture
	/// unchanged.
	/// </summary>
	void SetBigGoldenRockImage(int num) {
		switch (num) {
		case 8:
			rockSp.SetSprite ("BigGoldenRock1");
			break;
		case 7: 
			rockSp.SetSprite ("BigGoldenRock2");
			break;
		case 6:
			rockSp.SetSprite ("BigGoldenRock3");
			break;
		case 5: 
			rockSp.SetSprite ("BigGoldenRock4");
			break;
		case 4: 
			rockSp.SetSprite ("BigGoldenRock5");
			break;
		case 3: 
			rockSp.SetSprite ("BigGoldenRock6");
			break;
		case 2: 
			rockSp.SetSprite ("BigGoldenRock7");
			break;
		case 1: 
			rockSp.SetSprite ("BigGoldenRock8");
			break;
		case 0: 
			rockSp.SetSprite ("BigGoldenRock9");
			break;
		}
	}

	void SetGoldenRockImage(int num) {
		switch (num) {
		case 1:
			rockSp.SetSprite ("GoldenRock1");
			break;
		case 0: 
			rockSp.SetSprite ("GoldenRock2");
			break;
		}
	}
}
