/// <summary>
/// Index of a particle pool; the pools follow the name order of Resources/Particles.
/// </summary>
public enum ParticleType
{
	BUMP = 0
}
