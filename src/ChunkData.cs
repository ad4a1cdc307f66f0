/*
 * Runs one placed level segment. Its tile grid, read from _tiles, becomes pooled scene objects
 * only near the player, and those objects go back to the pool once left behind. Update rechecks
 * the segment's world span every 31 frames. That check drives ActivateTiles and DeactivateTiles,
 * bumper and tutorial state and the camera floor. Once the player is past the end, it also
 * triggers reset and removal from the level queue. Generate runs first from Start, since it sizes
 * _activeTiles to match _tiles. Move shifts the segment and its spawned tiles together, and
 * top-edge tiles feed a list that Update uses to lift the player onto ledges.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Grid cell (i, j) maps to world position transform.position + (i / 2, j / 2), so one cell is half
/// a world unit. _start and _finish are in the same cell units and are halved wherever they become
/// world positions.
/// </summary>
public class ChunkData : MonoBehaviour
{
    public Vector3 _start;
    public Vector3 _finish;
    public int _width;
    public bool _isBumper;
    public bool _isLanding;
    public string _name;

    /// <summary>
    /// Spawned objects the chunk holds until reset. Enemies, coins, spikes and decorations go to
    /// their own lists, while gems, plain tiles and everything from GenerateLanding go to
    /// _saveTiles.
    /// </summary>
    public List<CoinSpawn> _coins = new List<CoinSpawn>();
    public List<EnemySpawn> _enemies = new List<EnemySpawn>();
    public List<DecoSpawn> _decosSpawn = new List<DecoSpawn>();
    public List<SpikeSpawn> _spikes = new List<SpikeSpawn>();
    public List<List<TileSave>> _tiles = new List<List<TileSave>>();
    /// <summary>
    /// Mirrors _tiles cell by cell. True means an activation pass has already handled the cell,
    /// even if nothing was spawned for it, so the cell is not spawned again until ResetTiles clears
    /// the flag.
    /// </summary>
    public List<List<bool>> _activeTiles = new List<List<bool>>();
    public List<Tile> _saveTiles = new List<Tile>();

    /// <summary>
    /// _tutoDisplayed makes this chunk's tutorial show at most once per use, and reset clears it.
    /// </summary>
    public bool _tuto;
    private bool _tutoDisplayed;

    /// <summary>
    /// Used in two units: as 10 grid columns (5 world units) for the start of the activation
    /// window, and as 10 world units for how far behind the player spawned objects are released.
    /// </summary>
    private float deactivateDist = 10f;
    private float activeDist = 100f;
    private float deactivateChunkDist = 6f;
    /// <summary>
    /// Starts at 30 so the first Update does the full check at once. After that it counts from 0 up
    /// to 30, so the check repeats on every 31st frame.
    /// </summary>
    private int _frameCount = 30;
    public float _xPosBegin;
    public float _xPosEnd;

    /// <summary>
    /// How far past _xPosBegin, in world units, the player must be before a bumper chunk sets the
    /// bump state.
    /// </summary>
    private float _posStopTap = 4f;

    private int _enemyProba, _enemyNb;
    private int _coinProba, _coinNb, _spikeNb, _spikeProba;

    /// <summary>
    /// In cell units; Update halves it and adds the chunk's y to get the camera's lower limit.
    /// </summary>
    public float _minYCam;

    /// <summary>
    /// World distance past the chunk's origin (not _xPosBegin) the player must reach before the
    /// tutorial is shown.
    /// </summary>
    private float displayTutoDist = 1.5f;

    /// <summary>
    /// Places this chunk after cd. The x value is cd's x plus cd's finish in world units, and the y
    /// value lines this chunk's start row up with cd's finish row. Example: cd at (10, 0) with
    /// _finish (40, 6) and this _start.y of 2 gives (30, 2); z is forced to 0.
    /// </summary>
    public void SnapToPrevious(ChunkData cd)
    {
        float _x = cd.gameObject.transform.position.x + cd._finish.x / 2f;
        float _y = cd.gameObject.transform.position.y + (cd._finish.y - _start.y) / 2f;

        transform.position = new Vector3(_x, _y, 0f);
    }

    private void Start()
    {
        Generate();
    }

	void Update ()
	{
        if (_frameCount == 30)
        {
            // Bounds are recomputed on each check because Move shifts the chunk between checks.
            _xPosBegin = _start.x / 2f + transform.position.x;
            _xPosEnd = _finish.x / 2f + transform.position.x;
            _frameCount = 0;

            //deactivate
            if (DP._player.transform.position.x >= _xPosBegin - activeDist)
            {
                // The chunk is worked only while the player is between 100 units before its begin
                // and 6 units past its end.
                if (DP._player.transform.position.x - _xPosEnd <= deactivateChunkDist)
                {
                    if (_isBumper)
                    {
                        // Once the player is 4 units inside a bumper chunk, the bump state is set
                        // to 1 unless it is already 2, and LevelManager is told the player is on a
                        // bumper chunk.
                        if (DP._player.transform.position.x >= _xPosBegin + _posStopTap && DP._bumpState != 2)
                        {
                            DP._bumpState = 1;
                            LevelManager.singleton._onBumperChunk = true;
                        }
                    }

                    // Landing chunks skip the windowed passes; GenerateLanding is the method here
                    // that fills a whole grid at once.
                    if (!_isLanding)
                    {
                        // Deactivation runs first, so objects released in this pass can be found
                        // as free pool entries by the activation right after.
                        DeactivateTiles(DP._player.transform.position);
                        ActivateTiles(DP._player.transform.position);
                    }
                }
            }

            // Past 6 units beyond the end, the chunk resets, which disables its GameObject, and
            // leaves LevelManager's queue. An inactive GameObject gets no Update, so this is the
            // chunk's last check until it is enabled again.
            if (DP._player.transform.position.x - _xPosEnd > deactivateChunkDist)
            {
                reset();
                LevelManager.singleton._queue.Remove(this);
            }

            if (DP._player.transform.position.x >= _xPosBegin && DP._player.transform.position.x <= _xPosEnd)
            {
                UIData.chunkNameLabel.text = _name;
                // Example: chunk y of 3 and _minYCam of -12 give a camera floor of 3 + (-6) = -3.
                CameraController._minYCam = transform.position.y + _minYCam / 2f;

                //tuto
                if (_tuto && !_tutoDisplayed && LevelManager.singleton._tuto)
                {
                    // Shown once, when the player is 1.5 units past the chunk origin, and only
                    // while LevelManager's tutorial flag is on.
                    if (DP._player.transform.position.x - transform.position.x >= displayTutoDist)
                    {
                        _tutoDisplayed = true;
                        LevelManager.singleton._lastTuto = _name;
                        GameManager.singleton.DisplayTuto(_name);
                    }
                }
                // Entering a non-tutorial chunk while the tutorial panel is fully shown ends
                // tutorial mode. The panel closes and the level flag clears; unless this is a
                // landing chunk, GV._maxIsland is also set to LevelManager's _envType as an int.
                if (!_tuto && UIData.tutoPanel.alpha == 1f)
                {
                    if (!_isLanding)
                    {
                        GV._maxIsland = (int)LevelManager.singleton._envType;
                    }
                    MenuManager.singleton.CloseTuto();
                    LevelManager.singleton._tuto = false;
                }
            }         
        }
        else
        {
            _frameCount++;
        }

        // Runs every frame, not only on throttled frames, and lifts the player onto a registered
        // top tile just ahead. A tile qualifies when its x + 0.5 is more than 0 and at most 0.5
        // ahead of the player and its y is above the player by less than 1. Example: player (3.2,
        // 1.6) and tile (3.0, 2.0) give 0.3 and 0.4, so the player's y becomes 2.0.
        for (int i = 0; i < DP._playerController._listTiles.Count; i++)
        {
            if (DP._playerController._listTiles[i].x + 0.5f > DP._player.transform.position.x)
            {
                if (DP._playerController._listTiles[i].x + 0.5f - DP._player.transform.position.x < 1f)
                {
                    if (DP._playerController._listTiles[i].y > DP._player.transform.position.y)
                    {
                        if (DP._playerController._listTiles[i].x + 0.5f - DP._player.transform.position.x <= 0.5f)
                        {
                            if (DP._playerController._listTiles[i].y - DP._player.transform.position.y < 1f)
                            {
                                DP._player.transform.position = new Vector3(DP._player.transform.position.x, DP._playerController._listTiles[i].y, DP._player.transform.position.z);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets _frameCount so the next Update does a full check and computes bounds from the current
    /// position. It then rebuilds _activeTiles with one row per _tiles entry of the same length;
    /// new bool[n] is all false. It must run after _tiles is set and before ActivateTiles, which
    /// indexes _activeTiles with the same i and j.
    /// </summary>
    public void Generate()
    {
        _frameCount = 30;
        _xPosBegin = _start.x / 2f + transform.position.x;
        _xPosEnd = _finish.x / 2f + transform.position.x;

        _activeTiles.Clear();
        for (int i = 0; i < _tiles.Count; i++)
        {
            _activeTiles.Add(new List<bool>(new bool[_tiles[i].Count]));
        }
    }

    /// <summary>
    /// Releases every spawned object first, then clears the bumper and landing flags. The tutorial
    /// flag is kept only while the level is still in tutorial mode, and finally the GameObject is
    /// disabled.
    /// </summary>
    public void reset()
    {
        ResetEnemies();
        ResetDeco();
        ResetCoins();
        ResetSpikes();
        ResetTiles();

        _isBumper = false;
        _isLanding = false;

        if (!LevelManager.singleton._tuto)
        {
            _tuto = false;
        }
        _tutoDisplayed = false;
        gameObject.SetActive(false);
    }

    private void ResetEnemies()
    {
        // The loop ends only if EnemySpawn.reset takes its own entry out of _enemies; null entries
        // are removed here.
        while (_enemies.Count > 0)
        {
            if (_enemies[0] != null)
            {
                _enemies[0].reset();
            }
            else
            {
                _enemies.RemoveAt(0);
            }

        }
    }
    private void ResetDeco()
    {
        // Ends only if each DecoSpawn.reset removes itself from _decosSpawn; a null entry is
        // removed here.
        while (_decosSpawn.Count > 0)
        {
            if (_decosSpawn[0] != null)
            {
                _decosSpawn[0].reset();
            }
            else
            {
                _decosSpawn.RemoveAt(0);
            }
        }
    }
    private void ResetCoins()
    {
        // Non-null coins are copied first, so the loop walks the copy and does not depend on what
        // reset does to _coins. _coins is cleared afterwards either way.
        var tmpList = new List<CoinSpawn>();
        foreach (CoinSpawn cs in _coins)
        {
            if (cs != null)
            {
                tmpList.Add(cs);
            }
        }
        while (tmpList.Count > 0)
        {
            tmpList[0].reset();
            tmpList[0].gameObject.SetActive(false);
            tmpList.RemoveAt(0);
        }
        _coins.Clear();
    }
    private void ResetSpikes()
    {
        // Same copy-then-clear pattern as ResetCoins, applied to _spikes.
        var tmpList = new List<SpikeSpawn>();
        foreach (SpikeSpawn ss in _spikes)
        {
            if (ss != null)
            {
                tmpList.Add(ss);
            }
        }
        while (tmpList.Count > 0)
        {
            tmpList[0].reset();
            tmpList[0].gameObject.SetActive(false);
            tmpList.RemoveAt(0);
        }
        _spikes.Clear();
    }
    private void ResetTiles()
    {
        // Clearing every flag lets the next activation pass spawn each cell again.
        foreach (List<bool> lst in _activeTiles)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                lst[i] = false;
            }
        }
        // Pooled tiles are only disabled here; Tile.OnDisable clears their used flag.
        while (_saveTiles.Count > 0)
        {
            if (_saveTiles[0] != null)
            {
                _saveTiles[0].gameObject.SetActive(false);
            }
            // Null entries are dropped too, so the list always ends empty.
            _saveTiles.RemoveAt(0);
        }
    }

    /// <summary>
    /// Spawns cells in a window of columns around the player and marks them active. The player's
    /// column is (player x − chunk x) × 2, and the window runs from 10 columns before its floor to
    /// 21 after its ceiling, clamped to the grid, end exclusive. Example: chunk at x 20 and player
    /// at 25.3 give 10.6, so columns 0 to 31 are visited. Rows run from 0 up to, but not including,
    /// the first column's last index.
    /// </summary>
    public void ActivateTiles(Vector3 playerPos)
    {
        int startX = (Mathf.FloorToInt((playerPos.x - transform.position.x) * 2f)) - (int)deactivateDist;
        int finishX = (Mathf.CeilToInt((playerPos.x - transform.position.x) * 2f)) + 21;
        int startY = 0;
        int finishY = _tiles[0].Count - 1;

        if (_tiles.Count > 0)
        {
            if (startX < 0)
            {
                startX = 0;
            }
            if (finishX > _tiles.Count - 1)
            {
                finishX = _tiles.Count - 1;
            }
            if(startY < 0)
            {
                startY = 0;
            }
            if(finishY > _tiles[0].Count - 1)
            {
                finishY = _tiles[0].Count - 1;
            }

            for (int i = startX; i < finishX; i++)
            {
                for (int j = startY; j < finishY; j++)
                {
                    // Cells already handled or empty (null) are skipped.
                    if (!_activeTiles[i][j] && _tiles[i][j] != null)
                    {
                        Tile obj = null;
                      
                            //ENEMY

                        if ((_tiles[i][j]._type == TileType.CRAWLER_SPAWN || _tiles[i][j]._type == TileType.FLYER_SPAWN || _tiles[i][j]._type == TileType.UPER_SPAWN)
                            && !LevelManager.singleton._boostType.Exists(t => t == BoostType.NOENEMY)
                            && !LevelManager.singleton._boostType.Exists(t => t == BoostType.NODANGER))
                        {
                                    int val = Random.Range(0, 2);

                                    _enemyProba=1;


                                    // Find makes a new object when the pool has no free one.
                                    obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
                                    // Setting used and activating the object both keep later Find
                                    // calls from returning it again. It is then placed at the
                                    // cell's world position.
                                    obj.used = true;
                                    obj.gameObject.SetActive(true);
                                    obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);

                                    // The spawner gets its type and Init, and goes to _enemies
                                    // rather than _saveTiles. DeactivateTiles therefore never
                                    // releases it, and ResetEnemies does instead.
                                    EnemySpawn es = obj.GetComponent<EnemySpawn>();
                                    es._type = _tiles[i][j]._type;
                                    es.Init();

                                    _enemies.Add(es);
                                    es.cd = this;
                                    if(obj == null)
                                    {
                                        Debug.LogError("ERROR_ENEMY : chunkData");
                                    }
                        }
                        else
                        {
                            // Reached for every other type, and for enemy types while a NOENEMY or
                            // NODANGER boost is on. A nonzero height marks a sized spawn area
                            // (coin or spike); any other type with a height spawns nothing and
                            // leaves obj null.
                            if (_tiles[i][j]._height != 0)
                            {
                                //COIN
                                if (_tiles[i][j]._type == TileType.COIN_SPAWN)
                                {
                                    int val = Random.Range(0, 2);

                                    _coinProba=1;

                                    obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
                                    obj.used = true;
                                    obj.gameObject.SetActive(true);
                                    obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);

                                    // The coin spawner takes the area size from the cell and goes
                                    // to _coins. A nonzero subtype fixes the pattern to ARROWRIGHT
                                    // instead of a random one.
                                    CoinSpawn cs = obj.GetComponent<CoinSpawn>();
                                    cs._tile = obj;
                                    cs._width = _tiles[i][j]._width;
                                    cs._height = _tiles[i][j]._height;
                                    cs.cd = this;

                                    if (_tiles[i][j]._subType != 0)
                                    {
                                        cs._random = false;
                                        cs._type = RectSpawnType.ARROWRIGHT;
                                    }

                                    cs.Init();

                                    cs.cd = this;
                                    _coins.Add(cs);
                                    if(obj == null)
                                    {
                                        Debug.LogError("ERROR_COIN : chunkData");
                                    }
                                }

                                //SPIKE
                                else if (_tiles[i][j]._type == TileType.SPIKE_SPAWN)
                                {
                                    // Spikes are skipped entirely under a NOSPIKE or NODANGER
                                    // boost, leaving obj null.
                                    if (!LevelManager.singleton._boostType.Exists(t => t == BoostType.NOSPIKE))
                                    {
                                        if (!LevelManager.singleton._boostType.Exists(t => t == BoostType.NODANGER))
                                        {
                                            int val = Random.Range(0, 2);

                                            _spikeProba=1;

                                            obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
                                            obj.used = true;
                                            obj.gameObject.SetActive(true);
                                            obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);

                                            SpikeSpawn ss = obj.GetComponent<SpikeSpawn>();
                                            // The spike spawner gets a release distance of 5 and
                                            // the cell's size, and goes to _spikes.
                                            ss.SetDeactivateDist(5f);
                                            ss._width = _tiles[i][j]._width;
                                            ss._height = _tiles[i][j]._height;

                                            ss.Init();

                                            ss.cd = this;
                                            _spikes.Add(ss);
                                            if(obj == null)
                                            {
                                                Debug.LogError("ERROR_SPIKE : chunkData");
                                            }
                                        }
                                    }

								}
                            }
                            else if (_tiles[i][j]._type == TileType.GEM)
                            {
                                obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
                                obj.used = true;
                                obj.gameObject.SetActive(true);
                                obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);
                                // Gems are flagged active and kept in _saveTiles, so
                                // DeactivateTiles can later reset them.
                                obj.GetComponent<Gem>()._active = true;

                                if(obj == null)
                                {
                                    Debug.LogError("ERROR2 : chunkData");
                                }
                                _saveTiles.Add(obj);
                            }
                            else if (_tiles[i][j]._type == TileType.DECO)
                            {
                                obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
                                obj.used = true;
                                obj.gameObject.SetActive(true);
                                obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);
                                // Decorations go to _decosSpawn only, with cd set to this chunk.
                                obj.GetComponent<DecoSpawn>().cd = this;

                                _decosSpawn.Add(obj.GetComponent<DecoSpawn>());
                                if(obj == null)
                                {
                                    Debug.LogError("ERROR2 : chunkData");
                                }
                            }
                            else
                            {
                                // Any other type is a plain pooled tile, tracked in _saveTiles for
                                // distance-based release.
                                obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
                                obj.used = true;
                                obj.gameObject.SetActive(true);
                                obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);

                                if(obj == null)
                                {
                                    Debug.LogError("ERROR2 : chunkData");
                                }
                                _saveTiles.Add(obj);
                            }

                        }

                        //PLATFORM CONTROL
                        _activeTiles[i][j] = true;
                        // Top-edge tiles, recognized by their Unity clone names, register their
                        // position with the player controller for the ledge lift in Update. When
                        // nothing was spawned, obj is null and the name access throws; the catch
                        // logs a warning and the cell stays marked active.
                        try
                        {
                            if (obj.name == "TOP(Clone)" || obj.name == "TOP_RIGHT(Clone)" || obj.name == "LEFT_TOP(Clone)")
                            {
                                PlayerController.rawData pData = new PlayerController.rawData();
                                pData.x = obj.gameObject.transform.position.x;
                                pData.y = obj.gameObject.transform.position.y;
                                DP._playerController._listTiles.Add(pData);
                            }
                        }
                        catch
                        {
                            Debug.LogWarning("ERROR NO TILE");
                        }
                    }

                }
            }
        }

    }
    /// <summary>
    /// Releases objects in _saveTiles that the player has left behind. Candidates (player x − tile
    /// x ≥ 10) are gathered into a separate list first, because entries are removed from _saveTiles
    /// in the second pass. Their cells stay marked active, so a released cell is not spawned again
    /// until reset.
    /// </summary>
    public void DeactivateTiles(Vector3 playerPos)
    {
        List<Tile> removeList = new List<Tile>();
        foreach (Tile t in _saveTiles)
        {
            if (t != null)
            {
                if (playerPos.x - t.transform.position.x >= deactivateDist)
                {
                    removeList.Add(t);
                }
            }
        }

        foreach (Tile t in removeList)
        {
            if (t != null)
            {
                // Enemy-type entries are released only when they carry an Enemy component;
                // otherwise they stay in _saveTiles.
                if (t._type == TileType.CRAWLER_SPAWN || t._type == TileType.FLYER_SPAWN || t._type == TileType.UPER_SPAWN)
                {
                    if (t.GetComponent<Enemy>() != null)
                    {
                        t.GetComponent<Enemy>().reset();
                        t.gameObject.SetActive(false);
                        _saveTiles.Remove(t);
                    }
                    continue;
                }
                else if (t._type == TileType.COIN_SPAWN)
                {
                    if (t.GetComponent<CoinSpawn>() != null)
                    {
                        // Sized spawners need the player past their x plus half their width plus
                        // 10. Example: a coin tile at x 30 with width 4 is released once the
                        // player passes 42.
                        if (DP._player.transform.position.x > t.transform.position.x + t.GetComponent<CoinSpawn>()._width / 2f + deactivateDist)
                        {
                            t.GetComponent<CoinSpawn>().reset();
                            t.gameObject.SetActive(false);
                            _saveTiles.Remove(t);
                        }
                    }
                    continue;
                }
                else if (t._type == TileType.SPIKE_SPAWN)
                {
                    if (t.GetComponent<SpikeSpawn>() != null)
                    {
                        if (DP._player.transform.position.x > t.transform.position.x + t.GetComponent<SpikeSpawn>()._width / 2f + deactivateDist)
                        {
                            t.GetComponent<SpikeSpawn>().reset();
                            t.gameObject.SetActive(false);
                            _saveTiles.Remove(t);
                        }
                    }
                    continue;
                }
                else if (t._type == TileType.DECO)
                {
                    if (t.GetComponent<DecoSpawn>() != null)
                    {
                        if (DP._player.transform.position.x > t.transform.position.x + deactivateDist)
                        {
                            t.GetComponent<DecoSpawn>().reset();
                            t.gameObject.SetActive(false);
                            _saveTiles.Remove(t);
                        }
                    }
                    continue;
                }
                else if (t._type == TileType.GEM)
                {
                    if(t.GetComponent<Gem>() != null)
                    {
                        // Gems are reset and dropped from the list, but this code does not disable
                        // their GameObject.
                        if (DP._player.transform.position.x > t.transform.position.x + deactivateDist)
                        {
                            t.GetComponent<Gem>().reset();
                            _saveTiles.Remove(t);
                        }
                    }
                    continue;
                }
                else
                {
                    // Plain tiles clear used and are disabled, which makes them available to the
                    // pool's Find again.
                    t.used = false;
                    t.gameObject.SetActive(false);
                    _saveTiles.Remove(t);
                }
            }
            else
            {
                if(t._type == TileType.GEM)
                {
                    if (t.GetComponent<Gem>() != null)
                    {
                        if (DP._player.transform.position.x > t.transform.position.x + deactivateDist)
                        {
                            t.GetComponent<Gem>().reset();
                            _saveTiles.Remove(t);
                        }
                    }
                    continue;
                }
                else if(t._type == TileType.DECO)
                {
                    if (t.GetComponent<DecoSpawn>() != null)
                    {
                        if (DP._player.transform.position.x > t.transform.position.x + deactivateDist)
                        {
                            t.GetComponent<DecoSpawn>().reset();
                            t.gameObject.SetActive(false);
                            _decosSpawn.Remove(t.GetComponent<DecoSpawn>());
                        }
                    }
                    continue;
                }
                else
                {
                    t.gameObject.SetActive(false);
                    _saveTiles.Remove(t);
                }
            }
        }
    }

    /// <summary>
    /// Shifts the chunk and every object in _saveTiles by v against each one's own right axis. Coin
    /// spawners move through CoinSpawn.Move plus a direct transform change. Other tiles and the
    /// chunk itself use Rigidbody.MovePosition, which applies in the physics step, so each needs a
    /// Rigidbody. Objects held only in the other lists are not moved here.
    /// </summary>
    internal void Move(float v)
    {
        for (int i = 0; i < _saveTiles.Count; i++)
        {
            if (_saveTiles.Count > i)
            {
                if (_saveTiles[i] != null)
                {
					if (_saveTiles[i]._type == TileType.COIN_SPAWN)
					{
						_saveTiles[i].GetComponent<CoinSpawn>().Move(v);
						_saveTiles[i].transform.position -= _saveTiles[i].transform.right * v;
						continue;
					}

                    Vector3 newPos = _saveTiles[i].transform.position - _saveTiles[i].transform.right * v;
                    _saveTiles[i].GetComponent<Rigidbody>().MovePosition(newPos);
                }
            }
        }  
        GetComponent<Rigidbody>().MovePosition(transform.position - transform.right * v);
    }

    /// <summary>
    /// Spawns every non-null, not yet active cell of the whole grid in one pass, ignoring player
    /// distance and boosts. Coins are set up as in ActivateTiles, minus the subtype pattern, and go
    /// to both _coins and _saveTiles. Every other type, spawners included, is placed as a plain
    /// pooled object with no component setup. Everything lands in _saveTiles, so Move carries it
    /// and ResetTiles disables it.
    /// </summary>
    public void GenerateLanding()
    {
		for (int i = 0; i < _tiles.Count; i++)
        {
            for (int j = 0; j < _tiles[i].Count; j++)
            {
                if (!_activeTiles[i][j] && _tiles[i][j] != null)
                {
					Tile obj;

					if(_tiles[i][j] != null)
					{


						if(_tiles[i][j]._type == TileType.COIN_SPAWN)
						{
							int val = Random.Range(0, 2);

							_coinProba=1;

							obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
							obj.used = true;
							obj.gameObject.SetActive(true);
							obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);

							CoinSpawn cs = obj.GetComponent<CoinSpawn>();
							cs._tile = obj;
							cs._width = _tiles[i][j]._width;
							cs._height = _tiles[i][j]._height;
							cs.Init();
							cs.cd = this;
							_coins.Add(cs);
							if(obj == null)
							{
								Debug.LogError("ERROR_COIN : ChunkData");
							}
						}
						else
						{
							obj = DynamicObjectPool.singleton._tilesPool[(int)_tiles[i][j]._type].Find(t => !t.gameObject.activeSelf && !t.used);
							obj.used = true;
							obj.gameObject.SetActive(true);
							obj.gameObject.transform.position = new Vector3(transform.position.x + i / 2f, transform.position.y + j / 2f, 0f);
						}


						_activeTiles[i][j] = true;
						_saveTiles.Add(obj);

					}



                }
            }
		}
	}
}

/// <summary>
/// One grid cell as read from a chunk text: its type, plus the area width, height and a subtype for
/// sized spawns. The shorter constructors zero the fields they don't take, and the four-argument
/// form takes subType before width and height.
/// </summary>
public class TileSave
{
    public TileType _type;
    public int _width;
    public int _height;
    public int _subType;

    public TileSave(TileType type)
    {
        _type = type;
        _width = 0;
        _height = 0;
        _subType = 0;
    }

    public TileSave(TileType type, int width, int height)
    {
        _type = type;
        _width = width;
        _height = height;
        _subType = 0;
    }

    public TileSave(TileType type, int subType, int width, int height)
    {
        _type = type;
        _width = width;
        _height = height;
        _subType = subType;
    }
}
