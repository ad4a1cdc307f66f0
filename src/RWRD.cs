using UnityEngine;

/// <summary>
/// The reward effect playing, stopped before the next one starts.
/// </summary>
public static class RWRD
{
	public static ParticleSystem ps;
}
