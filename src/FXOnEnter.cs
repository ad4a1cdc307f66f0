/*
 * Plays this object's particle system whenever a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class FXOnEnter : MonoBehaviour
{
	public ParticleSystem ps;
	// Use this for initialization
	void Start ()
	{
		ps = GetComponent<ParticleSystem>();
	}
	
	private void enterps()
	{
		ps.Play();
	}

	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
			enterps();
	}
}
