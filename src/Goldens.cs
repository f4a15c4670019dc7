using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Goldens : MonoBehaviour 
{
	public static Goldens _instance;
	public Vector3 lastPos;
	public float transDis;
	public GameObject[] items;
	
	private GameObject item;
	private Queue<GameObject> itemQueue = new Queue<GameObject>();
	
	// Use this for initialization
	void Start () 
	{
		_instance = this;
		for(int i = 0; i<items.Length; i++)
		{
			itemQueue.Enqueue(items[i]);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	
	/// <summary>
	/// Moves the oldest golden item to lastPos, shifts all items transDis left and requeues it,
	/// then scrolls the backgrounds and adds a meter.
	/// </summary>
	public void RecycleItem()
	{
		item = itemQueue.Dequeue();
		item.SetActive(false);
		item.transform.localPosition = lastPos;
		for(int i = 0; i<items.Length; i++)
		{
			iTween.MoveTo(items[i],iTween.Hash("x", items[i].transform.position.x - transDis, "time" , 0.05f, "easetype" , "linear"));
		}

		itemQueue.Enqueue(item);
		
		// Called directly, so at least one BG must be subscribed.
		BGControl.bgmove();

		item.SetActive(true);

		ScoreManager._instance.SetMeter();
	}
	
}
