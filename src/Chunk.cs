using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Data holder for one chunk; its Awake, Start and Update do nothing.
/// </summary>
public class Chunk : MonoBehaviour
{
	public List<List<TileSave>> _tiles;
	public Vector2 _start, _finish;
	public int _width;
	public bool _bumper;
	public string _name;
	public float _minYCam;

    // Use this for initialization
    void Awake ()
    {
    }

    void Start()
    {

    }
    // Update is called once per frame
    void Update ()
    {

    }
}
