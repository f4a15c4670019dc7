/*
 * Shows exactly one of three child objects, a rock, a mushroom or a bomb, picked by a random roll
 * each time this object is enabled. The children are found by name in Awake, which runs before
 * OnEnable.
 */
using UnityEngine;

public class ItemController : MonoBehaviour {
	public static ItemController _instance;
	public GameObject rock;
	public GameObject mushroom;
	public GameObject boomb;

	public float rNum;
	public float mNum;

	private float selectNum;

	void Awake () {
		rock = transform.FindChild ("Rock").gameObject;
		mushroom = transform.FindChild("Mushroom").gameObject;
		boomb = transform.FindChild("Bomb").gameObject;
	}

	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		SelectObj ();
	}

	//なんか選択される
	public void SelectObj() {
		// The roll lies in 0 to 9.5. With rNum 6 and mNum 8, a roll below 6 shows the rock, 6 to 8
		// the mushroom, and 8 or more the bomb.
		selectNum = Random.Range (0f, 9.5f);
		if (selectNum < rNum) {
			rock.SetActive (true);
			mushroom.SetActive (false);
			boomb.SetActive (false);
		} else if (selectNum >= rNum && selectNum < mNum) {
			rock.SetActive (false);
			mushroom.SetActive (true);
			boomb.SetActive (false);
		} else if (selectNum >= mNum) {
			rock.SetActive (false);
			mushroom.SetActive (false);
			boomb.SetActive (true);
		}
	}
}
