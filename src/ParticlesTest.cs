/*
 * Advances the attached particle system by unscaled frame time, so it keeps animating while
 * Time.timeScale is zero; Play restarts the simulation and Update continues it.
 */
using UnityEngine;

public class ParticlesTest : MonoBehaviour
{
	private ParticleSystem pSystem;

	public ParticlesTest()
	{
	}

	public void Awake()
	{
		this.pSystem = base.gameObject.GetComponent<ParticleSystem>();
	}

	public void Play()
	{
		this.pSystem.Simulate(Time.unscaledDeltaTime, true, true);
	}

	public void Update()
	{
		this.pSystem.Simulate(Time.unscaledDeltaTime, true, false);
	}
}
