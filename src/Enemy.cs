/*
 * Base for pooled enemies: Awake saves the local start position and sets _active, and reset clears
 * occupied, leaves its spawner's list, zeroes velocity, moves back to the start position and
 * deactivates.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	protected Vector3 _startPos;
	public bool _active;
	public bool occupied;
	public EnemySpawn es;

	protected void Awake()
	{
		AwakeChild ();
		Go ();
	}

	public virtual void AwakeChild()
	{
//		Save Start pos
		_startPos = transform.localPosition;
	}

	public virtual void Reposition()
	{
	}

	public void reset()
	{
		occupied = false;
		Go ();
		transform.position = _startPos;
		if(es!=null && es._enemies!=null)es._enemies.Remove (this);
		es = null;
		GetComponent<Rigidbody> ().velocity = Vector3.zero;
		gameObject.SetActive (false);
	}

	public virtual void Go()
	{
		_active = true;
	}

	public virtual void DoDeath()
	{
	}

	protected void Stop()
	{
		_active = false;
	}
}
