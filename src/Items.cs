using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Items : MonoBehaviour {
	public static Items _instance;
	public Vector3 lastPos;
	public float transDis;
	public GameObject[] items;

	private GameObject item;
	private Queue<GameObject> itemQueue = new Queue<GameObject> ();

	// Use this for initialization
	void Start () {
		_instance = this;
		for (int i = 0; i < items.Length; i++) {
			itemQueue.Enqueue (items [i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//アイテムをリサイクルする
	public void RecycleItem() {
		// The front item moves to lastPos and rejoins the back of the queue, so the row rotates
		// without creating new objects.
		item = itemQueue.Dequeue();
		item.SetActive (false);
		item.transform.localPosition = lastPos;
		for (int i = 0; i < items.Length; i++) {
			// Every item, the recycled one too, slides transDis units left over 0.05 seconds.
			iTween.MoveTo (items [i], iTween.Hash ("x", items[i].transform.position.x - transDis, "time", 0.05f, "easetype", "linear"));
		}
		itemQueue.Enqueue (item);
		// Reactivating runs OnEnable, so the reused slot rolls a new item.
		item.SetActive (true);
		BGControl.bgmove ();
		ScoreManager._instance.SetMeter ();
	}
}
