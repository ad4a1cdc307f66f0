/// <summary>
/// Active boosters of a run. The names are recorded and sent to analytics as they are.
/// </summary>
public enum BoostType
{
	NONE,
	DOUBLEMONEY,
	DOUBLEMETERS,
	MONEYRAIN,
	ONEUP,
	NOSPIKE,
	NOENEMY,
	NODANGER,
	SPIKEINTOGEM,
	SPIKESTOCOINS,
	ENEMYINTOGEM,
	ENEMIESGIVESGEM,
	BIGREWARD,
	MAGNET,
	MONEYBOX,
	INVINCIBILITY,
	PROTECTIONBUBBLE,
	JUMPISMONEY,
	TIMEISMONEY
}
