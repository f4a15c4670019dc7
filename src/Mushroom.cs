/*
 * Gives the mushroom a random color each time it is enabled and reacts to colliders by their name.
 * A hit from Shui moves its color one step around a four-color cycle. A hit from Gao applies the
 * current color's effect and then recycles the item. Both paths end by relaxing SanPang and
 * calling SetGaoShui(false).
 */
using UnityEngine;

public class Mushroom : MonoBehaviour {
	private tk2dSprite mushSp;
	private int randomNum;

	void Awake () {
		mushSp = gameObject.GetComponent<tk2dSprite> ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		SelectMush ();
	}

	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.gameObject.name == "Shui") {
			ChangeMush ();
			SanPang._instance.relaxTime = 0.22f;
			SanPang._instance.Relax ();
			SanPang._instance.SetGaoShui (false);
		} else if (obj.gameObject.name == "Gao") {
			KnockMush ();
			Items._instance.RecycleItem ();
			// KnockMush has already set relaxTime through the color effect before Relax runs here,
			// so blue gives 2 and every other color gives 0.22.
			SanPang._instance.Relax ();
			SanPang._instance.SetGaoShui (false);
		}
	}

	void SelectMush () {
		// The integer overload excludes the upper bound, so the roll is 0 to 3 and each of the
		// four cases can be reached.
		randomNum = Random.Range (0, 4);

		switch (randomNum) {
		case 0:
			mushSp.SetSprite ("Blue");
			break;
		case 1: 
			mushSp.SetSprite ("Red");
			break;
		case 2:
			mushSp.SetSprite ("Gray");
			break;
		case 3:
			mushSp.SetSprite ("Green");
			break;
		}
	}

	void ChangeMush () {
		// The cycle runs Blue, Red, Gray, Green and back to Blue, so four Shui hits bring the
		// mushroom back to its starting color.
		switch (mushSp.CurrentSprite.name) {
		case "Blue":
			mushSp.SetSprite ("Red");
			break;
		case "Red":
			mushSp.SetSprite ("Gray");
			break;
		case "Gray":
			mushSp.SetSprite ("Green");
			break;
		case "Green":
			mushSp.SetSprite ("Blue");
			break;
		}
	}

	void KnockMush() {
		switch (mushSp.CurrentSprite.name) {
		case "Blue":
			BlueMushEffects ();
			break;
		case "Red":
			RedMushEffects ();
			break;
		case "Gray":
			GrayMushEffects ();
			break;
		case "Green":
			GreenMushEffects ();
			break;
		}
	}

	void BlueMushEffects() {
		GameManager._instance.BoomDisableClick ();
		GameManager._instance.KillTime ();
		SanPang._instance.ZhaHui ();
		SanPang._instance.relaxTime = 2f;
		SanPang._instance.PlayBombSound ();
	}

	void RedMushEffects() {
		GameManager._instance.GainTime ();
		SanPang._instance.relaxTime = 0.22f;
		SanPang._instance.HeartFly ();
		SanPang._instance.PlayYeaSound ();
	}

	void GrayMushEffects() {
		SanPang._instance.SanPangZhi ();
		GameManager._instance.ChangeMode ();
		TimeCount._instance.ResetGoldenTime ();
		SanPang._instance.relaxTime = 0.22f;
		SanPang._instance.PlayYeaSound ();
	}

	void GreenMushEffects() {
		SanPang._instance.GoldenBrickFly ();
		SanPang._instance.relaxTime = 0.22f;
		ScoreManager._instance.SetScore (1500);
		SanPang._instance.PlayJinKuaiSound ();
	}
}
