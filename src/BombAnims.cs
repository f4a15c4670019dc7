using UnityEngine;

public class BombAnims : MonoBehaviour 
{
	public tk2dSpriteAnimator[] bombAnim;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Restarts every bomb animation each time GameManager enables this object.
	/// </summary>
	void OnEnable()
	{
		for(int i = 0 ; i < bombAnim.Length ; i ++)
			{
			bombAnim[i].gameObject.SetActive(true);
			bombAnim[i].Play();
			}
	}
}
