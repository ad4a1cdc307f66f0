/*
 * Places pooled enemies at its own position on a timer. Init chooses one of two paths: with the
 * ENEMYINTOGEM boost it places a single gem and sets no spawns, otherwise the spawner type sets
 * how many enemies to release. Update releases one enemy each time the timer runs out. newSpawn
 * tracks the enemies in _enemies, and reset returns them and any gems to their pools before
 * deactivating the spawner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawn : MonoBehaviour
{
	public TileType _type;
	public ChunkData cd;

	int _typeInt;
    int _nbSpawn;
    float _timer;
    /// <summary>
    /// Seconds between spawns; UPER_SPAWN lowers it to 1.75.
    /// </summary>
    float _interSpawn = 2;

    public List<Enemy> _enemies = new List<Enemy>();
    public List<Gem> _gems = new List<Gem>();


	public void Init()
	{
		if(LevelManager.singleton._boostType.Exists (x => x == BoostType.ENEMYINTOGEM)){
			_gems.Add(DynamicObjectPool.singleton._tilesPool[(int)TileType.GEM].Find(c => !c.gameObject.activeSelf && !c.used).GetComponent<Gem>());
			_gems [_gems.Count - 1].chosen = true;
			_gems [_gems.Count - 1]._active = true;
			_gems[_gems.Count-1].gameObject.SetActive(true);
			_gems[_gems.Count-1].gameObject.transform.position = transform.position;
		}else if (_type == TileType.CRAWLER_SPAWN || _type == TileType.FLYER_SPAWN || _type == TileType.UPER_SPAWN) {
            
            // Any other tile type leaves _nbSpawn at 0, so Update never spawns.
            _nbSpawn = 1;
            if (_type == TileType.UPER_SPAWN)
            {
                _nbSpawn = 15;
                _interSpawn = 1.75f;
            }
		}
	}

    public void Update()
    {
        // _timer starts at 0, so the first enemy appears on the first Update. For UPER_SPAWN that
        // gives 15 enemies about 1.75 s apart, the last one roughly 24.5 s after the first.
        if (_timer <= 0 && _nbSpawn > 0)
        {
            newSpawn();
            _nbSpawn--;
            _timer = _interSpawn;
        }
        else
            _timer -= Time.deltaTime;
    }

	IEnumerator delayedNewSpawn(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		newSpawn ();
	}

	public void newSpawn()
	{
		switch(_type)
		{
		case TileType.CRAWLER_SPAWN:
			// Pool index per type. Any other type keeps the previous _typeInt, which starts at 0.
			_typeInt = 0;
			break;
		case TileType.FLYER_SPAWN:
			_typeInt = 1;
			break;
		case TileType.UPER_SPAWN:
			_typeInt = 2;
			break;
		}
		// Setting occupied below reserves this enemy, so another spawner's Find will not pick it
		// before it becomes active.
		Enemy enemy = DynamicObjectPool.singleton._enemyPool[_typeInt].Find(x => !x.gameObject.activeSelf && !x.occupied);
		enemy.es = this;
		enemy.occupied = true;
		enemy._active = true;
		enemy.gameObject.transform.position = transform.position;
		// Reposition runs before activation, so UperEnemy's offset and disabled collider are
		// already in place on its first frame.
		enemy.gameObject.GetComponent<Enemy> ().Reposition ();
		enemy.gameObject.SetActive (true);
		_enemies.Add (enemy);
	}

	public void reset()
	{
		// Enemy.reset already removes itself from _enemies; RemoveAt runs only if that enemy is still first,
		// so the loop always shrinks the list.
		while(_enemies.Count>0)
		{
			Enemy first = _enemies[0];
			first.reset();
			if(_enemies.Count>0 && _enemies[0]==first)_enemies.RemoveAt(0);
		}
		_enemies.Clear();
		while(_gems.Count>0)
		{
			_gems[0].reset();
			if(_gems.Count>0)_gems.RemoveAt(0);
		}
		_gems.Clear();
		// Unity's bool conversion skips this when no ChunkData is assigned.
		if(cd)cd._enemies.Remove(this);
		GetComponent<Tile>().used = false;
		_nbSpawn = 0;
		gameObject.SetActive(false);
		StopAllCoroutines();
	}
}
