using UnityEngine;

public class BreakRecord : MonoBehaviour 
{
	public float speed;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins around Z at speed degrees per second, independent of frame rate.
		gameObject.transform.Rotate(0, 0, Time.deltaTime * speed);
	}
}
