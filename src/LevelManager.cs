/*
 * Builds a side-scrolling level from pooled chunk objects, keeps a short row of pooled backgrounds
 * ahead of the player, and recolors shared materials for the current environment. Awake registers
 * the static instance, Initialize creates the pools and Start loads the materials, so Init and
 * Restart need all three done first. Init picks a background and fills _queue through InitMainMenu
 * or Init_bis. Each frame Update hands off to MenuUpdate, RunUpdate or BumpUpdate, which append
 * chunks snapped to the last queued one. _savedIsland records the template behind every appended
 * chunk so Restart can rebuild the same sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read through Singleton; it stays null until Awake has run.
    /// </summary>
    public static LevelManager singleton;
    /// <summary>
    /// Chunks are reused by taking the first inactive pooled object, so deactivating one returns it
    /// to the pool.
    /// </summary>
    public CustomPool<ChunkData> _chunkPool;
    /// <summary>
    /// Holds one pool per entry of ResourcesData._backgrounds; _bgID picks the pool that is in use.
    /// </summary>
    public CustomPool<Background>[] _backgroundsPool;
    /// <summary>
    /// Persists across Init calls, so Init's redraw loop compares each new draw against the
    /// previous background id.
    /// </summary>
    private int _bgID;
    public Renderer _planeBumpTrans;

    /// <summary>
    /// Holds the placed chunks in order; each new chunk snaps to the last element, and element 0 is
    /// the chunk the player is placed on.
    /// </summary>
    public List<ChunkData> _queue = new List<ChunkData>();
    /// <summary>
    /// Chunk templates indexed as [difficulty][chunk]; Awake clears this list, and the choice code
    /// indexes it with values from ChunkChooser.
    /// </summary>
    public List<List<Chunk>> _chunks = new List<List<Chunk>>();
    /// <summary>
    /// ActivateBump reads only entries 0 and 1 of this list.
    /// </summary>
    public List<Chunk> _bumpers = new List<Chunk>();
    /// <summary>
    /// Templates for the first chunk of a run; ActivateLanding and Restart place them at
    /// _startXPosLevel instead of snapping them.
    /// </summary>
    public List<Chunk> _landings = new List<Chunk>();
    /// <summary>
    /// Templates that InitMainMenu and MenuUpdate copy into every menu chunk.
    /// </summary>
    public List<Chunk> _menuRun = new List<Chunk>();
    public List<Chunk> _tutos = new List<Chunk>();
    /// <summary>
    /// Holds the active background tiles, oldest first; Update trims it to two once a third is
    /// added.
    /// </summary>
    public  List<Background> _backgroundList = new List<Background>();
    public List<Coin> _coins = new List<Coin>();

    /// <summary>
    /// Target queue length for the initial fill: 2 until Init_bis overwrites it with 10, or with
    /// the tutorial count plus one, and InitMainMenu uses whatever value is left.
    /// </summary>
    private int _typePoolSize = 2;

    public List<BoostType> _boostType = new List<BoostType>();

    public int _world;
    public bool _mainMenu;

    /// <summary>
    /// A new chunk is appended once the x distance from the player to the last chunk's end falls
    /// below this value.
    /// </summary>
    private int _instantiateDist = 10;
    public int _destroyDist = 10;
    /// <summary>
    /// Update places each new background tile exactly this far to the right of the previous one.
    /// </summary>
    private float _backgroundWidth = 120f;
    private float _backgroundX = -60f;
    private float _backgroundY = -43f;
    private float _backgroundZ = 40f;

    /// <summary>
    /// Seconds that must accumulate in _coinTimer before CoinParty drops another coin.
    /// </summary>
    private float _coinFrequence = 0.03f;

    public bool _tuto;
    private int _poolIndex;
    private int tirageNb;
    /// <summary>
    /// Templates of every appended chunk in placement order; Restart replays this list and Init
    /// starts a fresh one.
    /// </summary>
    private List<Chunk> _savedIsland = new List<Chunk>();
    /// <summary>
    /// Added to _startXPosLevel to give the x beyond which RunUpdate appends the bumper instead of
    /// a normal chunk.
    /// </summary>
    private int _maxPlayerXPos;
    private bool _finished = false;
    /// <summary>
    /// Set by Init_bis to the x of the first queued chunk; ActivateLanding and Restart use it to
    /// position a landing chunk.
    /// </summary>
    public float _startXPosLevel;
    /// <summary>
    /// Set by ActivateBump from the bumper's finish point; Init_bis and InitMainMenu subtract it
    /// when placing the player vertically.
    /// </summary>
    public float _bumpYPos;
    /// <summary>
    /// Counts up from 0 between coin drops; StartRun resets it.
    /// </summary>
    private float _coinTimer = 0;
    public bool _onBumperChunk;
    public string _lastTuto;
    public ChunkChooser cc;
    /// <summary>
    /// Its integer value indexes the color lists and the ResourcesData texture arrays, so it must
    /// stay within their length; BumpInit cycles it modulo EnvType.COUNT.
    /// </summary>
    public EnvType _envType = EnvType.BLUE;

    //Color
    private List<Material> _materials = new List<Material>();
    /// <summary>
    /// Each color list holds four entries indexed by the environment value, and all six must stay
    /// in the same order.
    /// </summary>
    private List<Color> _sky1Color = new List<Color>();
    private List<Color> _sky2Color = new List<Color>();

    private List<Color> _bg1Color = new List<Color>();
    private List<Color> _bg2Color = new List<Color>();

    private List<Color> _bushColor = new List<Color>();

    private List<Color> _bumpSky = new List<Color>();

    /// <summary>
    /// Counts seconds since BumpInit; BumpTransition stops changing colors once it reaches
    /// _fadeTime.
    /// </summary>
    private float _timer = 0;
    private float _fadeTime = 8f;

    /// <summary>
    /// Instances come from Unity creating the component, not from calling this constructor.
    /// </summary>
    private LevelManager()
    {

    }

    public static LevelManager Singleton
    {

        get
        {
            return singleton;
        }
    }

    public void Awake()
    {
        // GameObject.Find returns null when no object has this name, and calling GetComponent on
        // that null throws. The plane stays hidden until BumpTransition activates it.
        _planeBumpTrans = GameObject.Find("BouchonBumpPassage").GetComponent<Renderer>();
        _planeBumpTrans.gameObject.SetActive(false);
        // Assigned only after the plane lookup, so a failed lookup leaves singleton unset.
        singleton = this;
        _chunks.Clear();
        cc = new ChunkChooser();
        cc.Init();
    }

    public void Initialize()
    {
        // Casting the tick count to int keeps its low 32 bits, so each launch gets a different
        // seed.
        Random.InitState((int)System.DateTime.Now.Ticks);
        // Entry 0 of ResourcesData._objects is the prefab for every chunk; pooled chunks are
        // parented under the object named "Chunks".
        _chunkPool = new CustomPool<ChunkData>((Resources.Load(ResourcesData._objects[0]) as GameObject), GameObject.Find("Chunks").transform);
        _backgroundsPool = new CustomPool<Background>[ResourcesData._backgrounds.Length];
        // Creates one pool per background path, all parented under "BG".
        for (int i = 0; i < _backgroundsPool.Length; i++)
        {
            _backgroundsPool[i] = new CustomPool<Background>((Resources.Load(ResourcesData._backgrounds[i]) as GameObject), GameObject.Find("BG").transform);
        }
    }

    private void Start()
    {
        // The catch only reports, and only when UIData.debugLabel is set; either way the method
        // goes on to the color setup below, which indexes _materials directly.
        try
        {
            foreach (string mat in ResourcesData._materials)
            {
                _materials.Add(Resources.Load(mat) as Material);
            }

            // Resources.Load returns null for a missing path, so this test catches only a
            // completely empty path list, not single missing materials.
            if (_materials.Count == 0)
            {
                throw new System.Exception("Materials not found");
            }
        }
        catch (System.Exception ex)
        {
            if (UIData.debugLabel != null)
            {
                UIData.debugLabel.text += "\n" + ex.Message + "\n" + ex.StackTrace;
                Debug.LogError(ex.Message + "\n" + ex.StackTrace);
            }
        }

        //sky color trans
        _sky1Color.Add(new Color32(111, 202, 249, 255));
        // Entry order is the environment order: index n is used when (int)_envType is n.
        _sky1Color.Add(new Color32(255, 207, 129, 255));
        _sky1Color.Add(new Color32(187, 255, 234, 255));
        _sky1Color.Add(new Color32(255, 155, 175, 255));
        //end sky color trans

        //sky color trans 2
        _sky2Color.Add(new Color32(1, 91, 249, 255));
        _sky2Color.Add(new Color32(251, 154, 0, 255));
        _sky2Color.Add(new Color32(0, 255, 243, 255));
        _sky2Color.Add(new Color32(255, 0, 115, 255));
        //end sky color trans 2


        //bg1 color trans
        _bg1Color.Add(new Color32(7, 66, 99, 255));
        _bg1Color.Add(new Color32(93, 39, 0, 255));
        _bg1Color.Add(new Color32(0, 89, 74, 255));
        _bg1Color.Add(new Color32(89, 14, 42, 255));
        //end bg1 color trans


        //bg2 color trans
        _bg2Color.Add(new Color32(30, 88, 119, 255));
        _bg2Color.Add(new Color32(116, 66, 22, 255));
        _bg2Color.Add(new Color32(9, 112, 95, 255));
        _bg2Color.Add(new Color32(121, 43, 71, 255));
        //end bg2 color trans


        //bace color trans
        _bushColor.Add(new Color32(0, 155, 255, 255));
        _bushColor.Add(new Color32(255, 126, 0, 255));
        _bushColor.Add(new Color32(0, 227, 190, 255));
        _bushColor.Add(new Color32(255, 60, 137, 255));
        //end  bace color trans


        //bump _sky
        _bumpSky.Add(new Color32(45, 130, 234, 255));
        _bumpSky.Add(new Color32(237, 156, 27, 255));
        _bumpSky.Add(new Color32(68, 240, 225, 255));
        _bumpSky.Add(new Color32(240, 60, 131, 255));
        //end bump sky


        if (GV._halloweenEvent)
        {
            _materials[1].SetColor("_Color", _bg1Color[1]);
            _materials[2].SetColor("_Color", _bg2Color[1]);
            _materials[4].SetColor("_Color1", _sky1Color[1]);
            _materials[4].SetColor("_Color2", _sky2Color[1]);
            // From index 9 onward the materials alternate: odd indices take the bg1 color and even
            // ones the bg2 color. With 12 materials, 9 and 11 get bg1 and 10 gets bg2.
            for (int i = 9; i < _materials.Count; i += 2)
            {
                _materials[i].SetColor("_Color", _bg1Color[1]);
            }

            for (int i = 10; i < _materials.Count; i += 2)
            {
                _materials[i].SetColor("_Color", _bg2Color[1]);
            }
            UIData.frontPlaneSprite.color = _bushColor[1];
        }
        else
        {
            // This is the same material layout as above: 1 and 2 hold the two background colors
            // and 4 holds the two sky colors as _Color1 and _Color2.
            _materials[1].SetColor("_Color", _bg1Color[(int)_envType]);
            _materials[2].SetColor("_Color", _bg2Color[(int)_envType]);
            _materials[4].SetColor("_Color1", _sky1Color[(int)_envType]);
            _materials[4].SetColor("_Color2", _sky2Color[(int)_envType]);
            for (int i = 9; i < _materials.Count; i += 2)
            {
                _materials[i].SetColor("_Color", _bg1Color[(int)_envType]);
            }

            for (int i = 10; i < _materials.Count; i += 2)
            {
                _materials[i].SetColor("_Color", _bg2Color[(int)_envType]);
            }
            UIData.frontPlaneSprite.color = _bushColor[(int)_envType];
        }
    }

    /// <summary>
    /// Resets per-run state, chooses and activates one background, then fills _queue for either the
    /// menu or a run.
    /// </summary>
    public void Init()
    {
        if (GV._tutoDone)
        {
            _tuto = false;
        }
        else
        {
            _tuto = true;
        }


        // Outside the tutorial a world value of 0 is raised to 1, so real runs start at world 1.
        if (!_tuto)
        {
            if (_world == 0)
            {
                _world = 1;
            }


        }

        if (_mainMenu)
        {
            _envType = EnvType.BLUE;
        }

        tirageNb = 0;
        _onBumperChunk = false;
        _finished = false;
        _poolIndex = 0;

        // Textures and colors are applied before any chunk is generated.
        if (GV._halloweenEvent)
        {
            ManageBackground(1);
        }
        else
        {
            ManageBackground((int)_envType);
        }

        _queue.Clear();

        // Deactivating a background returns it to its pool, since the pools hand out only inactive
        // objects.
        foreach (Background background in _backgroundList)
        {
            background.gameObject.SetActive(false);
        }

        _backgroundList.Clear();

        // The background changes only after leaving the first BLUE world; the loop draws again
        // until the id differs from the previous one. With four pools and a previous id of 2,
        // draws of 2 are rejected.
        if (_envType != EnvType.BLUE || _world > 1)
        {
            Debug.LogWarning("DONT CHANGE IT    " + _world);
            int newBgID = Random.Range(0, _backgroundsPool.Length);
            while (_bgID == newBgID)
            {
                newBgID = Random.Range(0, _backgroundsPool.Length);
            }
            _bgID = newBgID;
        }
        else
        {
            Debug.LogWarning("DONT CHANGE BG");
        }

        // The first Find checks that an inactive background exists; the second takes that same
        // first inactive object.
        if ((_backgroundsPool[_bgID] != null) && (_backgroundsPool[_bgID].Find(x => !x.gameObject.activeSelf) != null))
        {
            _backgroundList.Add(_backgroundsPool[_bgID].Find(x => !x.gameObject.activeSelf));
        }

        if (_backgroundList != null && _backgroundList.Count > 0 && _backgroundList[0]!= null)
        {
            _backgroundList[0].gameObject.SetActive(true);
        }

        // A new list, so Restart replays only the chunks placed from this point on.
        _savedIsland = new List<Chunk>();

        if (_mainMenu)
        {
            InitMainMenu();
        }
        else
        {
            Init_bis();
        }
    }

    /// <summary>
    /// The parameter shadows the _envType field, so every lookup here uses the index passed in,
    /// which is 1 during the event.
    /// </summary>
    private void ManageBackground(int _envType)
    {
        //materials have to be set in a right order
        //change country and city texture
        if (_materials.Count > 0 && _materials[0] != null)
        {
            _materials[0].mainTexture = Resources.Load(ResourcesData._cityTextures[_envType]) as Texture;
        }
        // Material layout: 0 city, 3 ground, 5 clouds, 6 platform, 7 bar textures, 8 bush color,
        // and 9 onward the alternating background colors.
        _materials[3].mainTexture = Resources.Load(ResourcesData._groundTextures[_envType]) as Texture;

        _materials[5].mainTexture = Resources.Load(ResourcesData._cloudTextures[_envType]) as Texture;

        _materials[6].mainTexture = Resources.Load(ResourcesData._platformTextures[_envType]) as Texture;
        _materials[7].mainTexture = Resources.Load(ResourcesData._barTextures[_envType]) as Texture;

        _materials[1].SetColor("_Color", _bg1Color[_envType]);
        _materials[2].SetColor("_Color", _bg2Color[_envType]);
        _materials[4].SetColor("_Color1", _sky1Color[_envType]);
        _materials[4].SetColor("_Color2", _sky2Color[_envType]);

        for (int i = 9; i < _materials.Count; i += 2)
        {
            _materials[i].SetColor("_Color", _bg1Color[_envType]);
        }

        for (int i = 10; i < _materials.Count; i += 2)
        {
            _materials[i].SetColor("_Color", _bg2Color[_envType]);
        }

        UIData.frontPlaneSprite.color = _bushColor[_envType];
        // Material 8 gets the bush color here as well as the front plane sprite; Start sets only
        // the sprite.
        _materials[8].SetColor("_Color", _bushColor[_envType]);
    }

    /// <summary>
    /// Fills _queue up to _typePoolSize. The first slot is always a landing; later slots hold
    /// tutorial, debug, challenge or chosen chunks.
    /// </summary>
    public void Init_bis()
    {
        // Starts at -1 because the first pass places the landing and discards its chunk index, so
        // the first real tutorial chunk uses offset 0.
        int i = -1; //used for tuto's iterator
        // Outside the tutorial the queue holds 10 chunks; in the tutorial it holds one landing
        // plus one slot per tutorial entry.
        if (!_tuto)
        {
            _typePoolSize = 10;
        }
        else
        {
            _typePoolSize = ResourcesData._tutos.Length + 1;
        }
        while (_queue.Count < _typePoolSize)
        {
            int _currentDifficulty, _currentChunk;

            // Tutorial chunks are consecutive entries of difficulty 0 starting at 3 × the
            // environment value. With environment value 1 and three tutorials, the chunks are 3, 4
            // and 5.
            if (_tuto)
            {
                _currentDifficulty = 0;
                _currentChunk = ((3 * (int)_envType) + i);
                i++;
            }
            else
            if (GameManager.singleton.indexTestChunk != -1)
            {
                //debug
                _currentChunk = GameManager.singleton.indexTestChunk;
                _currentDifficulty = GameManager.singleton.indexTestChunkDiff;


            }
            else
            {
                if (GV._halloweenEvent)
                {
                    _currentDifficulty = ChunkChooser.singleton.ChooseDiff(_world, EnvType.ORANGE);           
                }
                else
                {
                    _currentDifficulty = ChunkChooser.singleton.ChooseDiff(_world, _envType);
                }

                _currentChunk = ChunkChooser.singleton.ChooseChunk(_currentDifficulty);
            }



            // A running challenge replaces the choice with the next scripted difficulty and chunk.
            // Here the counter advances only when the script is used, while RunUpdate advances it
            // on every chunk.
            if(ChunkChooser.singleton._isInChallenge && ChunkChooser.singleton._challengeRunCount < ChunkChooser.singleton._challengeRunDiff.Count)
            {
                _currentDifficulty = ChunkChooser.singleton._challengeRunDiff[ChunkChooser.singleton._challengeRunCount];
                _currentChunk = ChunkChooser.singleton._challengeRunChunk[ChunkChooser.singleton._challengeRunCount];
                ChunkChooser.singleton._challengeRunCount++;
            }

            // The first slot is a landing whatever was chosen above; this is also where the
            // tutorial flag is raised again if the tutorial is not done.
            if (_queue.Count == 0)
            {
                if (!GV._tutoDone)
                {
                    _tuto = true;
                }
                ActivateLanding();
            }
            else
            {
                // Copies the template's layout fields onto a pooled object; the template itself is
                // never placed in the scene.
                ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
                chunk.gameObject.SetActive(true);
                chunk._tiles = _chunks[_currentDifficulty][_currentChunk]._tiles;
                chunk._width = _chunks[_currentDifficulty][_currentChunk]._width;
                chunk._start = _chunks[_currentDifficulty][_currentChunk]._start;
                chunk._finish = _chunks[_currentDifficulty][_currentChunk]._finish;
                chunk._name = _chunks[_currentDifficulty][_currentChunk]._name;
                AnalyticsFunctions.GenerationIsland(UIData.inGameIslandNbLabel.text, _chunks[_currentDifficulty][_currentChunk]._name);
                chunk._minYCam = _chunks[_currentDifficulty][_currentChunk]._minYCam;
                // The chunk is flagged as a tutorial chunk from the current _tuto value.
                if (_tuto)
                {
                    chunk._tuto = true;
                }
                else
                {
                    chunk._tuto = false;
                }
                // Positions the chunk against the current last chunk before generating its tiles.
                chunk.SnapToPrevious(_queue[_queue.Count - 1]);
                chunk.Generate();
                _queue.Add(chunk);
                _savedIsland.Add(_chunks[_currentDifficulty][_currentChunk]);
            }
        }
        // Read after the fill, so the ActivateLanding call inside the loop positioned the landing
        // with the value left from the previous fill.
        _startXPosLevel = _queue[0].transform.position.x;
        // The player's x becomes half of the landing's _start.x, and the y shifts by the gap
        // between _bumpYPos and half of _start.y, then moves 0.5 along right and up. With _start
        // (4,6), _bumpYPos 10 and player y 12, the point is (2, 5) before the offsets.
        DP._player.transform.position = (new Vector3(_queue[0]._start.x / 2, DP._player.transform.position.y - (_bumpYPos-_queue[0]._start.y / 2), DP._player.transform.position.z) + DP._player.transform.right * 0.5f + DP._player.transform.up * 0.5f);
        // The background's y follows the first chunk: the index of the first null in tile row 0,
        // halved, plus _backgroundY. A first null at index 8 gives chunk y + 4 − 43; FindIndex
        // returns -1 when no null exists, giving −0.5.
        _backgroundList[_backgroundList.Count - 1].transform.position = new Vector3(_backgroundX, _queue[0].gameObject.transform.position.y + _queue[0]._tiles[0].FindIndex((x) => x == null) / 2f + _backgroundY, _backgroundZ);


    }


    /// <summary>
    /// Fills the menu queue entirely with _menuRun layouts flagged as landings.
    /// </summary>
    public void InitMainMenu()
    {
        // No chunk is removed here, so this only fills the missing slots.
        while (_queue.Count < _typePoolSize)
        {
            int _currentChunk = Random.Range(0, _landings.Count);
            // The first chunk keeps its pooled position because there is no previous chunk to snap
            // to.
            ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
            chunk.gameObject.SetActive(true);
            chunk._tiles = _menuRun[_currentChunk]._tiles;
            chunk._width = _menuRun[_currentChunk]._width;
            chunk._start = _menuRun[_currentChunk]._start;
            chunk._finish = _menuRun[_currentChunk]._finish;
            chunk._name = _menuRun[_currentChunk]._name;
            chunk._minYCam = _menuRun[_currentChunk]._minYCam;
            chunk._isLanding = true;
            chunk.Generate();
            if (_queue.Count > 0)
            {
                chunk.SnapToPrevious(_queue[_queue.Count - 1]);
            }

            chunk.GenerateLanding();
            _queue.Add(chunk);
            _savedIsland.Add(_landings[_currentChunk]);
        }

        DP._player.transform.position = (new Vector3(_queue[0]._start.x / 2, DP._player.transform.position.y - (_bumpYPos - _queue[0]._start.y / 2), DP._player.transform.position.z) + DP._player.transform.right * 0.5f + DP._player.transform.up * 0.5f);

        _backgroundList[_backgroundList.Count - 1].transform.position = new Vector3(_backgroundX, _queue[0].gameObject.transform.position.y + _queue[0]._tiles[0].FindIndex((x) => x == null) / 2f + _backgroundY, _backgroundZ);


        // Places the player relative to the first chunk's world position plus half of _start, then
        // 0.5 along right and up; this is the position in effect when the method returns.
        DP._player.transform.position = _queue[0].transform.position + _queue[0].GetComponent<ChunkData>()._start / 2 + DP._player.transform.right * 0.5f + DP._player.transform.up * 0.5f;
    }

    /// <summary>
    /// Rebuilds the same chunk sequence from _savedIsland with the current background pool, without
    /// drawing a new background id.
    /// </summary>
    public void Restart()
    {
        // Unlike Init, this does not clear _finished or _onBumperChunk.
        _poolIndex = 0;

        if (GV._halloweenEvent)
        {
            ManageBackground(1);
        }
        else
        {
            ManageBackground((int)_envType);
        }

        _queue.Clear();

        foreach (Background background in _backgroundList)
        {
            background.gameObject.SetActive(false);
        }

        _backgroundList.Clear();
        // Takes the first inactive background from the current pool; the pool must still have one
        // free after the deactivation loop above.
        _backgroundList.Add(_backgroundsPool[_bgID].Find(x => !x.gameObject.activeSelf));
        _backgroundList[0].gameObject.SetActive(true);
        List<Chunk> tempo = new List<Chunk>();

        // Each saved template gets a fresh pooled chunk, in the order the chunks were first
        // placed.
        foreach (Chunk save in _savedIsland)
        {
            ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
            chunk.gameObject.SetActive(true);
            chunk._tiles = save._tiles;
            chunk._width = save._width;
            chunk._start = save._start;
            chunk._finish = save._finish;
            chunk._name = save._name;
            chunk._minYCam = save._minYCam;
            // Only the first entry can become a landing, and only when its template comes from
            // _landings; any later landing template is rebuilt as an ordinary chunk.
            bool landing = _queue.Count == 0 && _landings.Contains(save);
            if (landing)
            {
                // Extends the finish one tile in x, the same adjustment ActivateLanding makes.
                chunk._finish = save._finish + new Vector2(1, 0);
                // The landing is placed at _startXPosLevel along the player's right from this
                // object's position; later chunks snap to it.
                chunk.transform.position = transform.position + DP._player.transform.right * _startXPosLevel;
                chunk._isLanding = true;
            }
            // The check skips snapping for the first entry, which keeps the position set above or
            // its pooled position.
            if (_queue.Count > 0)
            {
                chunk.SnapToPrevious(_queue[_queue.Count - 1]);
            }

            chunk.Generate();
            if (landing)
            {
                chunk.GenerateLanding();
            }
            _queue.Add(chunk);
            tempo.Add(save);

        }
        // Uses world coordinates: the first chunk's position plus half of _start, plus 0.5 on both
        // axes, keeping the player's z.
        DP._player.transform.position = new Vector3(_queue[0].transform.position.x + _queue[0]._start.x / 2 + 0.5f, _queue[0].transform.position.y + _queue[0]._start.y / 2 + 0.5f, DP._player.transform.position.z);
        // Same background height rule as in Init_bis, based on the rebuilt first chunk.
        _backgroundList[_backgroundList.Count - 1].transform.position = new Vector3(_backgroundX, _queue[0].gameObject.transform.position.y + _queue[0]._tiles[0].FindIndex((x) => x == null) / 2f + _backgroundY, _backgroundZ);

        // The copies are collected separately and swapped in at the end, so the list being
        // enumerated does not change during the foreach.
        _savedIsland = tempo;
    }

    /// <summary>
    /// Leaves the menu in the BLUE environment; since _mainMenu is now false, Init goes through
    /// Init_bis.
    /// </summary>
    public void StartRun()
    {
        _mainMenu = false;
        _envType = EnvType.BLUE;
        _coinTimer = 0;
        Init();
        // Overrides the placement made by Init_bis with one based on the first chunk's world
        // position.
        DP._player.transform.position = _queue[0].transform.position + _queue[0].GetComponent<ChunkData>()._start / 2 + DP._player.transform.right * 0.5f + DP._player.transform.up * 0.5f;
    }

    //Bump Methods
    public void BumpInit()
    {

        // The tutorial keeps its world and environment. Otherwise the environment steps to the
        // next value; when it wraps to 0 the world increases by one, so world 1 at the last value
        // before COUNT becomes world 2 at value 0.
        if (!_tuto)
        {
            _world = ((int)_envType + 1 >= (int)EnvType.COUNT) ? _world + 1 : _world;
            _envType = (EnvType)(((int)_envType + 1) % (int)EnvType.COUNT);
            // Restarts the color fade that BumpTransition performs.
            _timer = 0;
        }
    }

    /// <summary>
    /// Called repeatedly; each call moves every color from its current value toward the target by
    /// _timer / _fadeTime. The start color is read again on each call, so the colors close in
    /// faster than a straight line.
    /// </summary>
    public void BumpTransition()
    {

        // The plane is activated on every call, including after the fade ends.
        _planeBumpTrans.gameObject.SetActive(true);
        // Once _timer reaches _fadeTime, colors are no longer touched, so any remaining gap stays.
        if (_timer < _fadeTime)
        {
            // Reads the current colors so that each step blends from where the previous call left
            // off.
            Color sk1Col = _materials[4].GetColor("_Color1");
            Color sk2Col = _materials[4].GetColor("_Color2");

            Color bg1Col = _materials[1].color;
            Color bg2Col = _materials[2].color;

            Color bushCol = UIData.frontPlaneSprite.color;
            Color lastCol = _planeBumpTrans.material.color;

            //sky
            if (GV._halloweenEvent)
            {
                if (_planeBumpTrans.material.color != _bumpSky[1])
                {
 
                    // With _timer at 2 and _fadeTime 8, t is 0.25, so the plane moves a quarter of
                    // the way from its current color to the target.
                    _planeBumpTrans.material.color = Color.Lerp(lastCol, _bumpSky[1], _timer / _fadeTime);
                }

                _materials[1].SetColor("_Color", Color.Lerp(bg1Col, _bg1Color[1], _timer / _fadeTime));

                _materials[2].SetColor("_Color", Color.Lerp(bg2Col, _bg2Color[1], _timer / _fadeTime));
                _materials[4].SetColor("_Color1", Color.Lerp(sk1Col, _sky1Color[1], _timer / _fadeTime));
                _materials[4].SetColor("_Color2", Color.Lerp(sk2Col, _sky2Color[1], _timer / _fadeTime));

                // Materials from 9 onward blend from the current colors of materials 1 and 2
                // rather than their own colors, so they converge on the same values.
                for (int i = 9; i < _materials.Count; i += 2)
                {
                    _materials[i].SetColor("_Color", Color.Lerp(bg1Col, _bg1Color[1], _timer / _fadeTime));
                }

                for (int i = 10; i < _materials.Count; i += 2)
                {
                    _materials[i].SetColor("_Color", Color.Lerp(bg2Col, _bg2Color[1], _timer / _fadeTime));
                }

                UIData.frontPlaneSprite.color = Color.Lerp(bushCol, _bushColor[1], _timer / _fadeTime);
            }
            else
            {
                if (_planeBumpTrans.material.color != _bumpSky[(int)_envType])
                {
                    _planeBumpTrans.material.color = Color.Lerp(lastCol, _bumpSky[(int)_envType], _timer / _fadeTime);
                }

                _materials[1].SetColor("_Color", Color.Lerp(bg1Col, _bg1Color[(int)_envType], _timer / _fadeTime));

                _materials[2].SetColor("_Color", Color.Lerp(bg2Col, _bg2Color[(int)_envType], _timer / _fadeTime));
                _materials[4].SetColor("_Color1", Color.Lerp(sk1Col, _sky1Color[(int)_envType], _timer / _fadeTime));
                _materials[4].SetColor("_Color2", Color.Lerp(sk2Col, _sky2Color[(int)_envType], _timer / _fadeTime));

                for (int i = 9; i < _materials.Count; i += 2)
                {
                    _materials[i].SetColor("_Color", Color.Lerp(bg1Col, _bg1Color[(int)_envType], _timer / _fadeTime));
                }

                for (int i = 10; i < _materials.Count; i += 2)
                {
                    _materials[i].SetColor("_Color", Color.Lerp(bg2Col, _bg2Color[(int)_envType], _timer / _fadeTime));
                }

                UIData.frontPlaneSprite.color = Color.Lerp(bushCol, _bushColor[(int)_envType], _timer / _fadeTime);
            }

            // Advances only while the fade runs, so _timer stops just past _fadeTime.
            _timer += Time.deltaTime;
        }
    }

    //Update

    private void Update()
    {
        // Exactly one of the menu, bump or run updates runs per frame, followed by the background
        // update.
        if (_mainMenu)
        {
            MenuUpdate();
        }
        else
        {
            // The state is matched by its exact string.
            if (DP._currentState == "Bump")
            {
                BumpUpdate();
            }
            else
            {
                RunUpdate();
            }
        }

        // When the player passes the last tile's x + width − 40, a new tile is placed one width
        // further right at the same height. A last tile at x −60 triggers at player x > 20 and
        // places the new tile at x 60.
        if (_backgroundList.Count > 0)
        {
            if (DP._player.transform.position.x > _backgroundList[_backgroundList.Count - 1].transform.position.x + _backgroundWidth - 40)
            {
                _backgroundList.Add(_backgroundsPool[_bgID].Find(x => !x.gameObject.activeSelf));
                // A tile from a different background id is not used here, because every tile comes
                // from the pool chosen by _bgID.
                _backgroundList[_backgroundList.Count - 1].transform.position = new Vector3(_backgroundList[_backgroundList.Count - 2].transform.position.x + _backgroundWidth, _backgroundList[_backgroundList.Count - 2].transform.position.y, _backgroundZ);
                // Keeps at most two tiles: the oldest is deactivated, which returns it to its
                // pool.
                if (_backgroundList.Count > 2)
                {
                    _backgroundList[0].gameObject.SetActive(false);
                    _backgroundList.RemoveAt(0);
                }
            }
        }

        // Activates the newest tile, which the pool handed out while inactive.
        if (!_backgroundList[_backgroundList.Count - 1].gameObject.activeSelf)
        {
            _backgroundList[_backgroundList.Count - 1].gameObject.SetActive(true);
        }


    }

    /// <summary>
    /// In the menu the chunks and backgrounds are moved each frame by DP._maxXSpeed × deltaTime,
    /// and chunks are appended as needed.
    /// </summary>
    private void MenuUpdate()
    {

        // The count check inside the loop repeats the loop bound and only adds the null test.
        for (int i = 0; i < _queue.Count; i++)
        {
            if ((_queue.Count > i) && (_queue[i] != null))
            {
                _queue[i].Move(DP._maxXSpeed * Time.deltaTime);
            }
        }

        for (int i = 0; i < _backgroundList.Count; i++)
        {
            if ((_backgroundList.Count > i) && (_backgroundList[i] != null))
            {
                _backgroundList[i].Move(DP._maxXSpeed * Time.deltaTime);
            }
        }


        // Appends a landing chunk when the last chunk's world end comes within _instantiateDist of
        // the player.
        if (_queue.Count > 0)
        {
            // The end is the chunk's world x plus its _xPosEnd offset.
            if (Mathf.Abs(_queue[_queue.Count-1].transform.position.x + _queue[_queue.Count - 1].GetComponent<ChunkData>()._xPosEnd - DP._player.transform.position.x) < _instantiateDist)
            {
                int _currentChunk = Random.Range(0, _landings.Count);
                ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
                chunk.gameObject.SetActive(true);
                chunk._tiles = _menuRun[_currentChunk]._tiles;
                chunk._width = _menuRun[_currentChunk]._width;
                chunk._start = _menuRun[_currentChunk]._start;
                chunk._finish = _menuRun[_currentChunk]._finish;
                chunk._name = _menuRun[_currentChunk]._name;
                chunk._minYCam = _menuRun[_currentChunk]._minYCam;
                chunk._isLanding = true;
                chunk.Generate();
                if (_queue.Count > 0)
                {
                    chunk.SnapToPrevious(_queue[_queue.Count - 1]);
                }

                chunk.GenerateLanding();
                _queue.Add(chunk);
                _savedIsland.Add(_menuRun[_currentChunk]);
                // Returning here limits the method to one new chunk per frame.
                return;
            }

        }

        // Keeps at least three chunks queued even while the player is far from the end.
        if (_queue.Count < 3)
        {
            int _currentChunk = Random.Range(0, _landings.Count);
            ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
            chunk.gameObject.SetActive(true);
            chunk._tiles = _menuRun[_currentChunk]._tiles;
            chunk._width = _menuRun[_currentChunk]._width;
            chunk._start = _menuRun[_currentChunk]._start;
            chunk._finish = _menuRun[_currentChunk]._finish;
            chunk._name = _menuRun[_currentChunk]._name;
            chunk._minYCam = _menuRun[_currentChunk]._minYCam;
            chunk._isLanding = true;
            chunk.Generate();
            if (_queue.Count > 0)
            {
                chunk.SnapToPrevious(_queue[_queue.Count - 1]);
            }

            chunk.GenerateLanding();
            _queue.Add(chunk);
            _savedIsland.Add(_menuRun[_currentChunk]);
        }
    }

    /// <summary>
    /// Appends at most one chunk per frame: the bumper once the player passes the level's x
    /// threshold, otherwise a chosen chunk. CoinParty then runs every frame.
    /// </summary>
    private void RunUpdate()
    {

        if (_queue.Count > 0)
        {

            {
                // Requires the player near the last chunk's end, the level not yet finished, and
                // the state not "Bump".
                if (Mathf.Abs(_queue[_queue.Count - 1].GetComponent<ChunkData>()._xPosEnd - DP._player.transform.position.x) < _instantiateDist && !_finished && DP._currentState != "Bump")
                {
                    // Once the player's transformed x reaches _startXPosLevel + _maxPlayerXPos,
                    // the bumper ends the level and _finished stops further appends until Init
                    // clears it.
                    if ((transform.TransformPoint(DP._player.transform.position).x >= _maxPlayerXPos + _startXPosLevel))//New ChunkBump at the end 
                    {
                        ActivateBump();
                        _finished = true;
                    }
                    else
                    {
                        int _currentDifficulty, _currentChunk;
                        // In the tutorial every appended chunk is template [0][0].
                        if (_tuto)
                        {
                            _currentDifficulty = 0;
                            _currentChunk = 0;

                        }
                        else
                        {
                            _currentDifficulty = ChunkChooser.singleton.ChooseDiff(_world, _envType);
                            _currentChunk = ChunkChooser.singleton.ChooseChunk(_currentDifficulty);

                        }

                        // A running challenge replaces the choice with the scripted entry at the
                        // current counter.
                        if(ChunkChooser.singleton._isInChallenge && ChunkChooser.singleton._challengeRunCount < ChunkChooser.singleton._challengeRunDiff.Count)
                        {
                            _currentDifficulty = ChunkChooser.singleton._challengeRunDiff[ChunkChooser.singleton._challengeRunCount];
                            _currentChunk = ChunkChooser.singleton._challengeRunChunk[ChunkChooser.singleton._challengeRunCount];
                        }

                        // The counter advances on every appended chunk, challenge or not;
                        // ActivateBump compares it with the script length to choose the bumper.
                        ChunkChooser.singleton._challengeRunCount++;

                        // Snaps to the current last chunk and is appended after it, so _queue
                        // stays in placement order.
                        ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
                        chunk.gameObject.SetActive(true);
                        chunk._tiles = _chunks[_currentDifficulty][_currentChunk]._tiles;
                        chunk._width = _chunks[_currentDifficulty][_currentChunk]._width;
                        chunk._start = _chunks[_currentDifficulty][_currentChunk]._start;
                        chunk._finish = _chunks[_currentDifficulty][_currentChunk]._finish;
                        chunk._name = _chunks[_currentDifficulty][_currentChunk]._name;

                        AnalyticsFunctions.GenerationIsland(UIData.inGameIslandNbLabel.text, _chunks[_currentDifficulty][_currentChunk]._name);
                        chunk._minYCam = _chunks[_currentDifficulty][_currentChunk]._minYCam;
                        chunk.SnapToPrevious(_queue[_queue.Count - 1]);
                        chunk.Generate();
                        _queue.Add(chunk);
                        _savedIsland.Add(_chunks[_currentDifficulty][_currentChunk]);
                    }

                }
            }
        }

        // Runs every run frame, whether or not a chunk was appended.
        CoinParty();

    }

    /// <summary>
    /// While a MONEYRAIN boost is active, drops one coin above and ahead of the player each time
    /// _coinTimer passes _coinFrequence.
    /// </summary>
    private void CoinParty()
    {
        // On a spawn frame the timer resets without adding that frame's deltaTime.
        if (singleton._boostType.Exists(x => x == BoostType.MONEYRAIN) && _coinTimer > _coinFrequence)
        {
            _coinTimer = 0;
            // Marking the coin as chosen keeps the next Find from returning it again before it
            // becomes active.
            _coins.Add(DynamicObjectPool.singleton._coinsPool.Find(c => !c.gameObject.activeSelf && !c.chosen));
            _coins[_coins.Count - 1].chosen = true;
            _coins[_coins.Count - 1]._active = true;
            _coins[_coins.Count - 1].gameObject.SetActive(true);

            // With the player at x 100 and y 2, the coin appears at an x between 105 and 115 and
            // at y 12.
            float rdm = Random.Range(DP._player.transform.position.x + 5, DP._player.transform.position.x + 15);
            _coins[_coins.Count - 1].transform.position = new Vector3(rdm, DP._player.transform.position.y + 10, DP._player.transform.position.z);
            Rigidbody body = _coins[_coins.Count - 1].GetComponent<Rigidbody>();
            // Enabling gravity and turning off kinematic mode lets the coin fall under physics.
            body.useGravity = true;
            body.isKinematic = false;
        }
        else if (singleton._boostType.Exists(x => x == BoostType.MONEYRAIN))
        {
            _coinTimer += Time.deltaTime;
        }
    }

    /// <summary>
    /// During the bump, backgrounds move only in bump state 3; the first bump frame also ends the
    /// tutorial.
    /// </summary>
    private void BumpUpdate()
    {
        // Backgrounds move by Bump._actXSpeed × deltaTime.
        if (DP._bumpState == 3)
        {
            for (int i = 0; i < _backgroundList.Count; i++)
            {
                if ((_backgroundList.Count > i) && (_backgroundList[i] != null))
                {
                    _backgroundList[i].Move(Bump._actXSpeed * Time.deltaTime);
                }
            }
        }

        // Marks the tutorial as done and sets world 1, so the next Init starts a normal run.
        if(_tuto)
        {
            _tuto = false;
            GV._tutoDone = true;
            _world = 1;
        }
    }

    /// <summary>
    /// Appends bumper 1 when a challenge has used up its scripted chunks, otherwise bumper 0. Both
    /// branches snap and generate it the same way.
    /// </summary>
    private void ActivateBump()
    {
        // The scripted list counts as used up once the counter from RunUpdate reaches the script's
        // length; with a script of five chunks, the sixth bumper choice picks 1.
        if (ChunkChooser.singleton._isInChallenge && ChunkChooser.singleton._challengeRunCount >= ChunkChooser.singleton._challengeRunChunk.Count)
        {
            int _chunk=1;
            ChunkData bumper = _chunkPool.Find(x => !x.gameObject.activeSelf);
            bumper.gameObject.SetActive(true);
            bumper._tiles = _bumpers[_chunk]._tiles;
            bumper._width = _bumpers[_chunk]._width;
            bumper._start = _bumpers[_chunk]._start;
            bumper._finish = _bumpers[_chunk]._finish;
            bumper._name = _bumpers[_chunk]._name;
            bumper._minYCam = _bumpers[_chunk]._minYCam;
            bumper.SnapToPrevious(_queue[_queue.Count - 1]);
            bumper.Generate();
            // Records the height of the finish point. With the bumper at y 3 and _finish.y 8,
            // _bumpYPos is 7, which Init_bis then uses to place the player.
            _bumpYPos = bumper.transform.position.y + bumper._finish.y / 2;
            bumper._isBumper = true;
            _queue.Add(bumper);
            _savedIsland.Add(_bumpers[_chunk]);
        }else{

            // The same steps as the challenge branch, using bumper 0.
            int _chunk=0;
            ChunkData bumper = _chunkPool.Find(x => !x.gameObject.activeSelf);
            bumper.gameObject.SetActive(true);
            bumper._tiles = _bumpers[_chunk]._tiles;
            bumper._width = _bumpers[_chunk]._width;
            bumper._start = _bumpers[_chunk]._start;
            bumper._finish = _bumpers[_chunk]._finish;
            bumper._name = _bumpers[_chunk]._name;
            bumper._minYCam = _bumpers[_chunk]._minYCam;
            bumper.SnapToPrevious(_queue[_queue.Count - 1]);
            bumper.Generate();
            _bumpYPos = bumper.transform.position.y + bumper._finish.y / 2;
            bumper._isBumper = true;
            _queue.Add(bumper);
            _savedIsland.Add(_bumpers[_chunk]);

        }
    }

    /// <summary>
    /// Places the first chunk of a run directly rather than snapping it, because the queue is empty
    /// when this is called.
    /// </summary>
    private void ActivateLanding()
    {

        // Clears the player controller's tile list before the new level's tiles are generated.
        DP._playerController._listTiles.Clear();
        int _currentChunk = Random.Range(0, _landings.Count);
        ChunkData chunk = _chunkPool.Find(x => !x.gameObject.activeSelf);
        chunk.gameObject.SetActive(true);
        chunk._tiles = _landings[_currentChunk]._tiles;
        chunk._width = _landings[_currentChunk]._width;
        chunk._start = _landings[_currentChunk]._start;
        // Extends the finish one tile in x, as Restart does for a replayed landing.
        chunk._finish = _landings[_currentChunk]._finish + new Vector2(1, 0);
        chunk._name = _landings[_currentChunk]._name;
        chunk._minYCam = _landings[_currentChunk]._minYCam;

        // Uses the _startXPosLevel held at call time, which Init_bis assigns only after its fill
        // loop.
        chunk.transform.position = transform.position + DP._player.transform.right * _startXPosLevel;
        chunk._isLanding = true;
        chunk.Generate();
        chunk.GenerateLanding();
        _queue.Add(chunk);
        _savedIsland.Add(_landings[_currentChunk]);
    }

    /// <summary>
    /// Clears boosts, returns all queued chunks, backgrounds and coins to their pools, and may draw
    /// a new background id for the next Init.
    /// </summary>
    public void reset()
    {
        // Clearing _boostType here also stops CoinParty from dropping more coins.
        resetBonus();

        _mainMenu = false;
        // Each chunk is reset before the queue forgets it.
        foreach (ChunkData tmp in _queue)
        {
            tmp.reset();
        }
        _queue.Clear();


        // Tiles are only deactivated; Init clears _backgroundList afterwards.
        for (int i = 0; i < _backgroundList.Count; i++)
        {
            _backgroundList[i].gameObject.SetActive(false);
        }

        // Resets every pooled coin, not only the ones listed in _coins.
        for (int i = 0; i < DynamicObjectPool.singleton._coinsPool.Length(); i++)
        {
            DynamicObjectPool.singleton._coinsPool.Get(i).reset();
        }

        _coins.Clear();

        // A new id is drawn unless this is the first BLUE world or the tutorial; unlike Init, the
        // draw may repeat the current id.
        if (!((_envType == EnvType.BLUE && _world == 1) || _tuto))
        {
            _bgID = Random.Range(0, _backgroundsPool.Length);
        }
    }

    /// <summary>
    /// Turns off the coin multiplier, removes all boosts and stops the menu's particle effect.
    /// </summary>
    private void resetBonus()
    {
        GV._coinMultiplier = false;
        singleton._boostType.Clear();
        // Clearing the reference after stopping makes later calls skip this block.
        if (MenuManager.singleton.ps != null)
        {
            MenuManager.singleton.ps.Stop();
            MenuManager.singleton.ps.transform.parent.gameObject.SetActive(false);
            MenuManager.singleton.ps = null;
        }
    }
}
