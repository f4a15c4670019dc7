/*
 * Turns the stars on one at a time while enabled, starting each star's sprite animation and
 * waiting a random 0 to 1 second between them, and hides them all again when disabled.
 */
using UnityEngine;
using System.Collections;

public class LittleShine : MonoBehaviour {
	public GameObject[] stars;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		StartCoroutine (Shine ());
	}

	void OnDisable() {
		StopShine ();
	}

	IEnumerator Shine() {
		for (int i = 0; i < stars.Length; i++) {
			stars [i].SetActive (true);
			stars [i].GetComponent<tk2dSpriteAnimator> ().Play ();
			yield return new WaitForSeconds (Random.Range (0f, 1f));
		}
	}

	void StopShine() {
		StopCoroutine ("Shine");
		for (int i = 0; i < stars.Length; i++) {
			stars [i].SetActive (false);
		}
	}
}
