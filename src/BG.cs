using UnityEngine;

public class BG : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		BGControl.bgmove += MoveBG;
	}

	void OnDisable()
	{
		BGControl.bgmove -= MoveBG;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void MoveBG()
	{
		// Each bgmove call moves it 0.8 left, and it wraps from -12.8 back to 12.8.
		transform.Translate(-0.8f, 0 ,0, Space.World);

		if(transform.position.x <= -12.8f)
		{
			transform.position = new Vector3(12.8f, -2.8f , 0);
		}
	}
}
