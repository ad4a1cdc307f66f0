using UnityEngine;

/// <summary>
/// Marker on pooled decorations; used stops one being claimed twice.
/// </summary>
public class Deco : MonoBehaviour
{
	public DecoSpawn cs;
	public bool used = false;

    // Use this for initialization
    void Awake()
    {
    }
	void Start ()
	{
	}
	

	void Update () 
	{
	}
}
