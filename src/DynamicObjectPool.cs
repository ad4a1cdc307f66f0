/*
 * Preallocates inactive copies of prefabs loaded through Resources into typed pools, so gameplay
 * can draw from them instead of instantiating at runtime. Awake publishes the component as a
 * static instance, and Init must then run once to fill the pools. Each pool is built from a prefab
 * path in ResourcesData and parented under a named child transform or this object. Enemy pools are
 * stored in a fixed order that resetEnemies depends on, while tile and deco pools follow the order
 * of their path lists. Every created object is moved to its parent's local origin and deactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public class DynamicObjectPool : MonoBehaviour {

	/// <summary>
	/// Holds the most recently awakened instance and is read through Singleton; if two instances
	/// exist, the later Awake overwrites the earlier one.
	/// </summary>
	public static DynamicObjectPool singleton;
	public CustomPool<Coin> _coinsPool;
	public CustomPool<Spike> _spikesPool;
	public CustomPool<FollowPlayer> _heartsPool;
	/// <summary>
	/// Indexed by position: Init adds crawlers at 0, flyers at 1 and upers at 2.
	/// </summary>
	public List<CustomPool<Enemy>>  _enemyPool = new List<CustomPool<Enemy>>();
	/// <summary>
	/// Holds one pool per non-empty entry of ResourcesData._tiles, in list order. An empty entry
	/// adds no pool, so later indices shift: with paths A, "", B, B's pool sits at index 1.
	/// </summary>
	public List<CustomPool<Tile>> _tilesPool = new List<CustomPool<Tile>>();
	public List<CustomPool<Deco>> _decoPool = new List<CustomPool<Deco>>();
	/// <summary>
	/// These are initial instance counts per pool. The spawn-size fields size the matching tile
	/// pools, and _tilesPoolSize applies to any tile path not named in Init.
	/// </summary>
	private int _crawlerPoolSize = 10;
	private int _flyersPoolSize = 10;
	private int _upersPoolSize = 10;
	private int _coinsPoolSize = 10;
	private int _spikesPoolSize = 10;
	private int _tilesPoolSize = 300;
	private int _spikesSpawnSize = 10;
	private int _gapSpawnSize = 30;
	private int _coinsSpawnSize = 15;
	private int _crawlerSpawnSize = 10;
	private int _flyerSpawnSize = 10;
	private int _upersSpawnSize = 10;
	private int _decoPoolSize = 5;
	private int _heartsPoolSize = 5;
	private int _tutoTapPoolSize = 5;
	private int _tutoHoldPoolSize = 5;
	private int _tutoBarPoolSize = 5;

	private DynamicObjectPool() {
	}
	
	public static DynamicObjectPool Singleton{
		get { return singleton; }
	}

	/// <summary>
	/// Code that reads Singleton before this runs gets null.
	/// </summary>
	public void Awake(){
		singleton = this;
	}
	
	/// <summary>
	/// Must run after Awake. Calling it again appends a second full set of pools to the lists,
	/// while enemy indices 0 to 2 still point to the first set.
	/// </summary>
	public void Init(){

		GameObject obj;

		// Transform.Find returns null when no child named "Enemies" exists, so the pool then
		// receives a null parent.
		CustomPool<Enemy> crawlers = new CustomPool<Enemy>(Resources.Load(ResourcesData._objects[2]) as GameObject, transform.Find("Enemies"));
		for(int i = 0; i < _crawlerPoolSize; i++){
			obj = crawlers.newObject ();
			// Position is set before deactivation so that each pooled object rests at the parent's
			// origin until it is taken.
			obj.transform.localPosition = Vector3.zero;
			obj.SetActive(false);
		}

		_enemyPool.Add (crawlers);

		CustomPool<Enemy> flyers = new CustomPool<Enemy>(Resources.Load(ResourcesData._objects[3]) as GameObject, transform.Find("Enemies"));
		for(int i = 0; i < _flyersPoolSize; i++){
			obj = flyers.newObject ();
			obj.transform.localPosition = Vector3.zero;
			obj.SetActive(false);
		}
		_enemyPool.Add (flyers);

		CustomPool<Enemy> upers = new CustomPool<Enemy>(Resources.Load(ResourcesData._objects[7]) as GameObject, transform.Find("Enemies"));
		for(int i = 0; i < _upersPoolSize; i++){
			obj = upers.newObject();
			obj.transform.localPosition = Vector3.zero;
			obj.SetActive(false);
		}
		_enemyPool.Add (upers);

		_coinsPool = new CustomPool<Coin>(Resources.Load(ResourcesData._objects[1]) as GameObject, transform.Find("Coins"));
		for(int i = 0; i < _coinsPoolSize; i++){
			obj = _coinsPool.newObject ();
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.SetActive(false);
		}

		_spikesPool = new CustomPool<Spike>(Resources.Load(ResourcesData._objects[5]) as GameObject, transform.Find("Spikes"));
		for(int i = 0; i < _spikesPoolSize; i++){
			obj = _spikesPool.newObject ();
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.SetActive(false);
		}

		// Hearts and decos are parented to this object itself rather than to a named child.
		_heartsPool = new CustomPool<FollowPlayer>(Resources.Load(ResourcesData._objects[6]) as GameObject, transform);
		for(int i = 0; i < _heartsPoolSize; i++){
			obj = _heartsPool.newObject ();
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.SetActive(false);
		}

		// Each deco path gets its own pool of _decoPoolSize objects; three paths give three pools
		// and 15 objects.
		foreach(string path in ResourcesData._decos){
			_decoPool.Add (new CustomPool<Deco>(Resources.Load (path) as GameObject, transform));
			for(int i = 0; i < _decoPoolSize; i++){
				obj = _decoPool[_decoPool.Count-1].newObject (); // create the _decoPoolSize specific object (last added)
				obj.transform.localPosition = new Vector3(0, 0, 0);
				obj.SetActive(false);
			}
		}

		foreach(string path in ResourcesData._tiles){
			// Branches match exact path strings. A non-empty path not named here falls to the last
			// branch and gets _tilesPoolSize instances, 300 by default.
			if(path.Equals("Tiles/BUMPER")){ // Exception for bumpers, there should be only ONE

				// Only one bumper instance is preallocated, unlike the other branches, which loop.
				_tilesPool.Add (new CustomPool<Tile>(Resources.Load(path) as GameObject, transform.Find("Tiles")));
				obj = _tilesPool [_tilesPool.Count - 1].newObject ();
				obj.transform.localPosition = new Vector3 (0, 0, 0);
				obj.SetActive (false);

			} else if(path.Equals("Tiles/SPIKE_SPAWN")){

				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));

				for (int i = 0; i < _spikesSpawnSize; i++) {
	
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);

				}

			} else if(path.Equals("Tiles/GAP")){

				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));

				for (int i = 0; i < _gapSpawnSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}

			} else if(path.Equals("Tiles/COIN_SPAWN")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _coinsSpawnSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/CRAWLER_SPAWN")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _crawlerSpawnSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/FLYER_SPAWN")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _flyerSpawnSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/TAP_TUTO")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _tutoTapPoolSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/HOLD_TUTO")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _tutoHoldPoolSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/BAR_TUTO")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _tutoHoldPoolSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/END_CHEST")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _tutoHoldPoolSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(path.Equals("Tiles/UPER_SPAWN")){
				
				_tilesPool.Add (new CustomPool<Tile> (Resources.Load (path) as GameObject, transform.Find("Tiles")));
				
				for (int i = 0; i < _upersSpawnSize; i++) {
					
					obj = _tilesPool [_tilesPool.Count - 1].newObject ();
					obj.transform.localPosition = new Vector3 (0, 0, 0);
					obj.SetActive (false);
					
				}
				
			} else if(!string.IsNullOrEmpty (path)){

				// Reached for any non-empty path that matched none of the names above.
				_tilesPool.Add (new CustomPool<Tile>(Resources.Load(path) as GameObject, transform.Find("Tiles")));

				for(int i = 0; i < _tilesPoolSize; i++){

					obj = _tilesPool[_tilesPool.Count-1].newObject ();
					obj.transform.localPosition = new Vector3(0, 0, 0);
					obj.SetActive(false);

				}

			}

		}

	}

	/// <summary>
	/// Calls reset on every object held by the first three enemy pools. Init must have run first,
	/// since indexing the empty list otherwise throws ArgumentOutOfRangeException.
	/// </summary>
	public void resetEnemies(){

		// Each loop walks one pool by its current Length, so reset also reaches any objects the
		// pool holds beyond its initial count.
		for (int i = 0; i < _enemyPool [0].Length (); i++) {
			_enemyPool [0].Get (i).reset ();
		}
		for (int i = 0; i < _enemyPool [1].Length (); i++) {
			_enemyPool [1].Get (i).reset ();
		}
		for (int i = 0; i < _enemyPool [2].Length (); i++) {
			_enemyPool [2].Get (i).reset ();
		}

	}

}
