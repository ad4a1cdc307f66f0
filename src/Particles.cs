/*
 * Caches the first child's particle system for a pooled effect of _type.
 */
using UnityEngine;

public class Particles : MonoBehaviour {

	public ParticleType _type;

	public ParticleSystem _ps;

	void Awake()
	{
		_ps = transform.GetChild(0).GetComponent<ParticleSystem>();
	}
}
