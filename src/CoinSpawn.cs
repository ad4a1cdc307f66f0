/*
 * Builds and runs a rectangle of coins through its RectSpawn base. Init picks a layout, generates
 * the coins once and shows any already in range, and Update rechecks every _frequency seconds.
 * CheckCoins reveals coins ahead of the player and recycles them when their timer expires. reset
 * returns every coin and frees the tile so the spawner can be reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinSpawn : RectSpawn 
{
	public RectSpawnType _type;
	private bool _generated = false;
	public ChunkData cd;
	public Tile _tile;
	public float _timer = 0;

	[Range(1,10)]public float _frequency = 1;

	private float activateDist = 10;
	private float _TriggerDistStart = 10;

	public bool _random = true;

	// Use this for initialization
	void Start ()
	{
	}

	public void Init()
	{
		base.Init();
		if(cd != null && cd._isBumper)
		{
			// Bumper chunks set gems only when a BIGREWARD boost is active.
			if(LevelManager.singleton._boostType.Exists(x=> x == BoostType.BIGREWARD))
			{
				gems = true;
			}
		}

		if(_random)
		{
			// Integer Random.Range excludes its upper bound, so rectangles wider and taller than 1
			// get types 1 to 5, and thinner ones always get type 1.
			if(_height > 1 && _width > 1)
				_type = (RectSpawnType)Random.Range(1,6);
			else
				_type = (RectSpawnType)Random.Range(1,2);
		}

		if(!_generated)
		{
			_generated = true;
			// The type indexes the generator table, and generation runs only once until reset
			// clears _generated.
			_methods[(int)_type]();
		}

		CheckCoins();
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(_timer > _frequency)
		{
			_timer = 0;
			CheckCoins();
		}
		else
			_timer += Time.deltaTime;
		
	}

	private void CheckCoins()
	{
		for (int i = 0;i < _coins.Count;i++)
		{
			if(_coins.Count > i && _coins[i] != null)
			{
				if(!_coins[i]._active)
				{
					if(cd != null && cd._isLanding)
					{
						// On landing chunks every unused coin ahead of the player appears at once,
						// with no distance limit.
						if(_coins[i].gameObject.transform.position.x > DP._player.transform.position.x && _coins[i].timer == 0)
						{
							_coins[i]._active = true; 
							_coins[i].gameObject.SetActive(true);
							_coins[i].mesh.SetActive(true);
							_coins[i].timer += Time.deltaTime;
							continue;
						}
					}

					// A nonzero timer marks a coin as already shown, so each coin activates once
					// per reset; with the player at x 18, a coin at x 25 is 7 ahead and appears.
					if(_coins[i].gameObject.transform.position.x - DP._player.transform.position.x < activateDist
						&& _coins[i].gameObject.transform.position.x > DP._player.transform.position.x && _coins[i].timer == 0)
					{
						_coins[i]._active = true; 
						_coins[i].gameObject.SetActive(true);
						_coins[i].mesh.SetActive(true);
						_coins[i].timer += Time.deltaTime;
					}
					else
					{
						if(_coins[i].timer == 0)
							_coins[i].mesh.SetActive(false);
					}

					if(_coins[i].timer >= _coins[i].timeTakenFXDeactivate)
					{
						_coins[i].reset();
					}
					else
					{
						if(_coins[i].mesh.activeSelf)
							_coins[i].timer += Time.deltaTime;						
					}
				}
			}
		}
	}

	public void reset()
	{
		gems = false;
		_generated = false;
		foreach (Coin coin in _coins)
		{
			coin.reset();
		}

		if(cd)
		{
			cd._coins.Remove(this);
		}
		_coins.Clear();

		if(_tile != null)
			_tile.used = false;

		gameObject.SetActive(false);

		_random = true;
	}

	public void Move (float v)
	{
		for (int i = 0;i < _coins.Count;i++)
		{
			if(_coins.Count > i && _coins[i] != null)
			{
				_coins[i].transform.position -= transform.right * v;
			}
		}
	}
}
