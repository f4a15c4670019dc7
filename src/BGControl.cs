using UnityEngine;

public class BGControl : MonoBehaviour 
{
	public static BGControl _instance;
	public delegate void BGMove();
	/// <summary>
	/// BG instances subscribe while enabled, and Goldens invokes this on every recycle.
	/// </summary>
	public static BGMove bgmove;

	// Use this for initialization
	void Start () 
	{
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
