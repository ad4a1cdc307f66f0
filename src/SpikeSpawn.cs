/*
 * Fills a _width by _height grid, with cells half a unit apart, with pooled spikes. With the
 * SPIKEINTOGEM boost the cells get gems instead, and with SPIKESTOCOINS they get coins. Update
 * removes the whole spawner once the player is past its right edge plus deactivateDist. Every
 * _frequency seconds it also frees single spikes the player has passed. reset returns everything
 * to the pools. Set the distance with SetDeactivateDist; until then it is 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SpikeSpawn : MonoBehaviour
{
	public int _height;
	public int _width;

	public ChunkData cd;
	public bool used;

	/// <summary>
	/// Stays 0 until SetDeactivateDist is called.
	/// </summary>
	float deactivateDist;

	
	public List<Spike> _spikes = new List<Spike>();
	public float _frequency = 0.5f;
	public float _timer;

	public List<Gem> _gems = new List<Gem>();
	public List<CoinSpawn> _coins = new List<CoinSpawn>();

	void Start()
	{
		Init();
	}
	public void Init()
	{
		// Float counters make w/2 and i/2 fractional: a 2 by 3 grid gets x offsets 0 and 0.5 and y
		// offsets 0, 0.5 and 1.
		for(float w=0; w < _width;w++) {
			for(float i=0; i<_height;i++)
			{
				// The boost is checked per cell, and the gem boost wins over the coin boost.
				if(LevelManager.singleton._boostType.Exists (x => x == BoostType.SPIKEINTOGEM)){
					_gems.Add(DynamicObjectPool.singleton._tilesPool[(int)TileType.GEM].Find(c => !c.gameObject.activeSelf && !c.used).GetComponent<Gem>());
					_gems [_gems.Count - 1].chosen = true;
					_gems [_gems.Count - 1]._active = true;
					_gems[_gems.Count-1].gameObject.SetActive(true);
					_gems[_gems.Count-1].gameObject.transform.position = new Vector3(transform.position.x + w/2, transform.position.y + i/2, 0);
				}else if(LevelManager.singleton._boostType.Exists (x => x == BoostType.SPIKESTOCOINS)){
					_coins.Add(DynamicObjectPool.singleton._tilesPool[(int)TileType.COIN].Find(c => !c.gameObject.activeSelf && !c.used).GetComponent<CoinSpawn>());
					int _nbcoinInSpawn = UnityEngine.Random.Range(0, 2);
					_coins[_coins.Count-1].gameObject.SetActive(true);
					_coins[_coins.Count-1].gameObject.transform.position = new Vector3(transform.position.x + w/2, transform.position.y + i/2, 0);
					// Each coin spawn fills just one cell, so it is set to 1 by 1 before its Init.
					_coins[_coins.Count-1]._width = 1;
					_coins[_coins.Count-1]._height = 1;
					_coins[_coins.Count-1].Init();
				}else{
					Spike spike = DynamicObjectPool.singleton._spikesPool.Find(x => !x.gameObject.activeSelf && !x.occupied);
					spike.occupied = true;
					spike.gameObject.SetActive (true);
					spike.gameObject.transform.localPosition = new Vector3(transform.position.x + w/2, transform.position.y + i/2, 0);
					_spikes.Add (spike);
				}
			}
		}
	}

	public void Update()
	{
		// The 2f keeps the width fractional: a width of 3 gives 1.5, where integer division would
		// give 1.
		if (DP._player.transform.position.x > transform.position.x + _width/2f + deactivateDist) {
			GetComponent<SpikeSpawn> ().reset ();
			gameObject.SetActive (false);
			// reset has already deactivated this object; the tile is also removed from the chunk's
			// saved tiles.
			cd._saveTiles.Remove(GetComponent<Tile>());
		}
		// Adds up frame time until it passes _frequency, so spikes are checked about every 0.5 s
		// rather than every frame.
		if (_timer > (_frequency)) {
			_timer = 0;
			CheckSpikes ();
		} else {
			_timer += Time.deltaTime;
		}
	}

	void CheckSpikes()
	{
		// Spikes are collected first and removed afterwards, because removing from _spikes inside
		// the foreach would throw.
		List<Spike> _spikeDelete = new List<Spike> ();
		foreach(Spike s in _spikes)
		{
			float distDeltaZ = (DP._player.transform.position.x - s.transform.position.x);
			if(distDeltaZ > deactivateDist)
			{
				_spikeDelete.Add(s);
			}
		}
		foreach (Spike s in _spikeDelete) {
			s.reset ();
			_spikes.Remove (s);
		}
	}
	public void reset()
	{
		// Each entry is reset and then removed, so the loop ends when the list is empty.
		while(_spikes.Count>0)
		{
			_spikes[0].reset();
			if(_spikes.Count>0)_spikes.RemoveAt(0);
		}
		_spikes.Clear();
		while(_gems.Count>0)
		{
			_gems[0].reset();
			if(_gems.Count>0)_gems.RemoveAt(0);
		}
		_gems.Clear();
		while(_coins.Count>0)
		{
			_coins[0].reset();
			if(_coins.Count>0)_coins.RemoveAt(0);
		}
		_coins.Clear();
		// Unity's bool conversion skips this when no ChunkData is assigned.
		if(cd)cd._spikes.Remove(this);
		GetComponent<Tile>().used = false;
		gameObject.SetActive(false);
	}

	public void SetDeactivateDist (float deactivateDist)
	{
		this.deactivateDist = deactivateDist;
	}
}
