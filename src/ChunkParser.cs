/*
 * Reads chunk layout texts from Resources into Chunk objects and files them into LevelManager's
 * lists. Parse sorts regular chunks into five environment lists by a digit in their path and gives
 * each entry a selection weight for ChunkChooser. It then fills the bumper, landing and menu-run
 * lists and replaces environment 0 with the tutorial chunks. ParseChunk reads one file's header
 * line and tile rows, and Awake stores the instance in singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ChunkParser : MonoBehaviour
{
    public static ChunkParser singleton;

    private void Awake()
    {
        singleton = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Parse()
    {
        List<Chunk> chunkObjs = new List<Chunk>();
        List<int> probaEnv = new List<int>();

			// i is the environment index. A path belongs to environment i when the first character
			// of its third '_'-separated field is i's digit, so such paths need at least two
			// underscores; paths without '_' are skipped.
			for (int i = 0; i < 5; i++)
			{
				for(int j = 0; j < ResourcesData._chunkTexts.Length; j++)
				{
					if(Regex.IsMatch(ResourcesData._chunkTexts[j], "_"))
					{
						if(ResourcesData._chunkTexts[j].Split('_')[2][0].Equals(i.ToString()[0]))
						{
							Chunk c = new Chunk();

							chunkObjs.Add(ParseChunk(ResourcesData._chunkTexts[j], c));

							// Each weight is 1000 divided by the total number of chunk texts,
							// rounded down; for example, 40 texts give 25 each.
							int nb = Mathf.FloorToInt(1000f / ResourcesData._chunkTexts.Length);
							probaEnv.Add(nb);
						}
					}
				}

				LevelManager.singleton._chunks.Add(chunkObjs);
				ChunkChooser.singleton._probasChunks.Add(new List<int>(probaEnv));

				chunkObjs = new List<Chunk>();
				probaEnv = new List<int>();
			}
        foreach (string path in ResourcesData._bumpersTexts)
        {
            Chunk c = new Chunk();

            chunkObjs.Add(ParseChunk(path, c));
        }
        LevelManager.singleton._bumpers = chunkObjs;

        chunkObjs = new List<Chunk>();
        foreach (string path in ResourcesData._landingTexts)
        {
            Chunk c = new Chunk();

            chunkObjs.Add(ParseChunk(path, c));
        }
        LevelManager.singleton._landings = chunkObjs;

        chunkObjs = new List<Chunk>();

			foreach (string path in ResourcesData._menuRunTexts)
			{
				Chunk c = new Chunk();

				chunkObjs.Add(ParseChunk(path, c));
			}
        LevelManager.singleton._menuRun = chunkObjs;

        chunkObjs = new List<Chunk>();
        foreach (string path in ResourcesData._tutos)
        {
            Chunk c = new Chunk();

            chunkObjs.Add(ParseChunk(path, c));
        }
        // The tutorial chunks replace environment 0's list that was built in the loop above.
        LevelManager.singleton._chunks[0] = chunkObjs;
	}

	Chunk ParseChunk(string path, Chunk chunkObj)
    {
        List<List<TileSave>> lineList = new List<List<TileSave>>();

        TextAsset textFile = Resources.Load(path) as TextAsset;

        // Splits on '\n' only, and each non-comment, non-header, non-blank line becomes one entry
        // of the outer _tiles list.
        string[] lines = textFile.text.Split("\n"[0]);
        foreach (string line in lines)
        {
            List<TileSave> tileList = new List<TileSave>();

            if (!line.StartsWith("//"))
            {
                // Header format is '> width startX startY finishX finishY [minYCam]', with minYCam
                // defaulting to -12 when absent.
                if (line.StartsWith(">"))
                {
                    string[] sub = line.Replace("> ", string.Empty).Split(' ');
                    if (lineList != null && tileList.Count > 0)
                    {
                        lineList.Add(tileList);
                    }
                    chunkObj._width = int.Parse(sub[0]);
                    chunkObj._start = new Vector2(int.Parse(sub[1]), int.Parse(sub[2]));
                    chunkObj._finish = new Vector2(int.Parse(sub[3]), int.Parse(sub[4]));
                    if (sub.Length > 5)
                    {
                        chunkObj._minYCam = float.Parse(sub[5]);
                    }
                    else
                    {
                        chunkObj._minYCam = -12f;
                    }
                    continue;
                }

                if (line.Trim().Length > 0)
                {
                    string[] objs = line.Trim().Split('|');
                    foreach (string tile in objs)
                    {
                        // Cells are separated by '|', and an empty or single-space cell becomes a
                        // null entry.
                        if (string.IsNullOrEmpty(tile) || tile == " ")
                        {
                            tileList.Add(null);
                            continue;
                        }

                        // Cells starting with 20 or 17 carry 'type/subType/width/height', while
                        // others are a bare type. Enum.Parse accepts either a member name or its
                        // numeric value.
                        if (tile.StartsWith(20.ToString()) || tile.StartsWith(17.ToString()))
                        {
                            var parts = tile.Split('/');

							TileSave tObj = new TileSave((TileType)System.Enum.Parse(typeof(TileType), parts[0]),
								int.Parse(parts[1]),
								int.Parse(parts[2]),
								int.Parse(parts[3]));

							tileList.Add(tObj);
						}
                        else
                        {
                            TileSave tObj = new TileSave((TileType)System.Enum.Parse(typeof(TileType), tile));
                            tileList.Add(tObj);
                        }
                    }
                    lineList.Add(tileList);
                }
            }
        }

        // The name is the last path segment after backslashes become slashes, trimmed;
        // 'Chunks/Env/run_a_2' gives 'run_a_2'.
        chunkObj._name = path.Replace('\\', '/').Split('/')[path.Replace('\\', '/').Split('/').Length - 1].Trim();
        chunkObj._tiles = lineList;
        return chunkObj;
    }
}
