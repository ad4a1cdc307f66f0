/*
 * Pooled spike piece: Awake saves its local position, and reset clears occupied and the timer,
 * then deactivates it.
 */
using UnityEngine;

public class Spike : MonoBehaviour
{
	public bool _active;
	protected Vector3 _startPos;
	public bool occupied;
	public float timer;
	public float timeTakenFXDeactivate = 1f;
	public float _TriggerDistEnd = 10;
	protected void Awake()
	{
//		Save Start pos
		_startPos = transform.localPosition;
	}

    public void reset()
    {
		occupied = false;
        timer = 0;
        gameObject.SetActive(false);
    }
}
