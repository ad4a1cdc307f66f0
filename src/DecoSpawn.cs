/*
 * Places a random pooled decoration at its own position once it is less than distActivation ahead
 * of the player. It returns the decoration to the pool once the player is more than
 * distDeactivation past it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecoSpawn : MonoBehaviour {

	public ChunkData cd;
	private int rand;
	public GameObject obj;
	private bool active = false;

	private float distActivation = 6f;
	private float distDeactivation = 10f;

	// Use this for initialization
	void Awake () {
		
	}

	void OnEnable()
	{
		active = false;
	}

	public void Init()
	{
		if(obj == null)
		{
			// Integer Random.Range excludes the length, so any deco type index can be picked.
			rand = Random.Range(0,ResourcesData._decos.Length);
			obj = DynamicObjectPool.singleton._decoPool[rand].Find(x=>!x.gameObject.activeSelf && !x.used).gameObject;
			obj.GetComponent<Deco>().used = true;
			obj.transform.position = transform.position;
			obj.SetActive(true);
			obj.GetComponent<Deco>().cs = this;
			active = true;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(transform.position.x - DP._player.transform.position.x < distActivation && !active)
		{
			Init();
		}

		if(transform.position.x - DP._player.transform.position.x < -distDeactivation && active)
		{
			reset();
		}
	}

	/// <summary>
	/// Frees the Tile on this object, hands the deco back to the pool and removes itself from its
	/// chunk's list.
	/// </summary>
	public void reset()
	{
		GetComponent<Tile>().used = false;
		if(obj != null)
		{
			obj.SetActive(false);
			obj.GetComponent<Deco>().used = false;
		}
		obj = null;
		active = false;
		gameObject.SetActive(false);
		cd._decosSpawn.Remove(this);
	}
}
