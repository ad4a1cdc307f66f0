/*
 * Slides the object by v against its own right axis on each Move call.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		
	}
	void Start ()
	{
		
	}
	
	public void Move (float v)
	{
		transform.position -= transform.right * v;
	}
}
