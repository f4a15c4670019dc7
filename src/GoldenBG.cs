/*
 * Scrolls this background by speed per second. Once it passes x = -20, it is placed 14.4 units to
 * the right of otherBG so the two copies tile.
 */
using UnityEngine;

public class GoldenBG : MonoBehaviour 
{
	public GameObject otherBG;
	public float speed;
	// Use this for initialization
	void Start () 
	{
		
	}

	void Update () 
	{
		transform.Translate(speed * Time.deltaTime , 0 , 0 , Space.World);
		if(transform.position.x <= -20)
			{
			transform.localPosition = new Vector3(otherBG.transform.localPosition.x + 14.4f , 2.3f , 0);
			}
	}
}
