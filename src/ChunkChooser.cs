/*
 * Picks which level chunk to spawn next by first choosing a difficulty and then a chunk index
 * within that difficulty's weight list. Each difficulty has a list of integer weights in
 * _probasChunks, and ComputeCumul turns them into running totals in _probasChunksCumul and a
 * shared draw ceiling in range; ComputeCumul must run before SearchForRightChunk or ChooseChunk
 * read those. ChooseChunk zeroes the weight of the chunk it returns and adds to every other one,
 * so repeats become less likely. InitMySameLevel instead fills one fixed 80-step sequence of
 * difficulties and chunks, seeded from the date.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// singleton
public class ChunkChooser
{
    /// <summary>
    /// Set only by Init; nothing here creates the instance.
    /// </summary>
    public static ChunkChooser singleton;

    public bool _isInChallenge;
    public int _challengeRunCount;

    // en % , somme sur diff doit donner 1000
    public List<List<int>> _probasChunks = new List<List<int>>();
    /// <summary>
    /// Indexed like _probasChunks; entry j is the sum of weights 0..j-1, so entry 0 is always 0.
    /// </summary>
    public List<List<int>> _probasChunksCumul = new List<List<int>>();

    /// <summary>
    /// Sum of the weights counted by ComputeCumul across every difficulty, used as the exclusive
    /// upper bound of the draw in ChooseChunk.
    /// </summary>
    private int range;

    /// <summary>
    /// Toggled on each ChooseDiff call so that every second call returns difficulty 1 with no
    /// random draw.
    /// </summary>
    private bool alter;
    private int dif;

    public List<int> _challengeRunChunk = new List<int>();
    public List<int> _challengeRunDiff = new List<int>();

    public void Init()
    {
        singleton = this;
    }

    /// <summary>
    /// Builds the sequence only once; later calls return early while _challengeRunDiff has entries.
    /// </summary>
    public void InitMySameLevel()
    {
        if (_challengeRunDiff.Count > 0)
            return;

        ComputeCumul();
        // Day + month + year gives the same seed to every run on the same date, so the 80 steps
        // repeat that day; this reseeds Unity's shared generator for all later draws too.
        UnityEngine.Random.seed = System.DateTime.Now.Day + System.DateTime.Now.Month + System.DateTime.Now.Year;
        for (int i = 0; i < 80; i++)
        {
            int rand = (int)(UnityEngine.Random.value * 1000.0f);

            // The divisor grows with i: (i*2)/15 is integer division, so for i = 0..7 it is 1 and
            // diff is always 1; at i = 30 it is 1+4 = 5, giving rand%10%5+1 in 1..5 before the cap
            // below.
            int diff = (rand % 10 % (Mathf.RoundToInt(1 + (i * 2) / 15))) + 1;
            if (diff > 4)
            {
                diff = 4;
            }

            // The clamps below raise the floor as the run goes on: from step 16 the minimum is 2,
            // steps 61 to 70 map 1 or 2 to 4, and after step 70 every step is 4.
            if (i > 15 && diff <= 1)
            {
                diff = 2;
            }

            if (i > 60 && diff <= 2)
            {
                diff = 4;
            }

            if (i > 70)
            {
                diff = 4;
            }

            _challengeRunDiff.Add(diff);
            // Indexes up to _probasChunksCumul[4], so at least five difficulty lists must already
            // be set, each with at least one entry.
            _challengeRunChunk.Add(rand % _probasChunksCumul[diff].Count);
        }
    }

    public int ChooseDiff(int world, EnvType island)
    {
        if (alter)
        {
            alter = false;
            return 1;
        }
        else
        {
            alter = true;
        }

        int randC;
        // randA and randB are drawn on every non-alternating call but read only by the branches
        // that choose among three difficulties.
        float randA = UnityEngine.Random.Range(0, 100);
        float randB = UnityEngine.Random.Range(0, 100);

        switch (world)
        {
            case 1:
                if (island == EnvType.BASE)
                {
                    dif = 1;
                }
                else if (island == EnvType.ORANGE)
                {
                    dif = 1;
                }
                else if (island == EnvType.RED)
                {
                    if(UnityEngine.Random.Range(0, 100) > 75)
                    {
                        dif = 2;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.END)
                {
                    if (UnityEngine.Random.Range(0, 100) > 50)
                    {
                        dif = 2;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                break;
            case 2:
                if (island == EnvType.BASE)
                {
                    if (UnityEngine.Random.Range(0, 100) > 40)
                    {
                        dif = 2;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.ORANGE)
                {
                    if (UnityEngine.Random.Range(0, 100) > 20)
                    {
                        dif = 2;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.RED)
                {
                    if (randA > 50)
                    {

                        dif = 2;

                    }
                    else if(randB > 75)
                    {
                        dif = 3;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.END)
                {
                    if (randA > 60)
                    {

                        dif = 2;

                    }
                    else if (randB > 50)
                    {
                        dif = 3;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                break;
            case 3:
                if (island == EnvType.BASE)
                {
                    if (randA > 50)
                    {

                        dif = 2;

                    }
                    else if (randB > 75)
                    {
                        dif = 3;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.ORANGE)
                {
                    if (randA > 70)
                    {

                        dif = 2;

                    }
                    else if (randB > 50)
                    {
                        dif = 3;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.RED)
                {
                    if (randA > 80)
                    {

                        dif = 2;

                    }
                    else if (randB > 25)
                    {
                        dif = 3;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                else if (island == EnvType.END)
                {
                    if (randA > 80)
                    {

                        dif = 2;

                    }
                    else if (randB > 10)
                    {
                        dif = 3;
                    }
                    else
                    {
                        dif = 1;
                    }
                }
                break;
            default:
                // Both bounds use integer halves of world and the island's enum value;
                // Random.Range with ints excludes its upper bound.
                randC = UnityEngine.Random.Range(world, 1 + Mathf.FloorToInt(world / 2) + Mathf.FloorToInt((int)island / 2));
                dif = UnityEngine.Random.Range(randC, 1 + Mathf.FloorToInt(world / 2) + Mathf.FloorToInt((int)island / 2));
                break;

        }

        // Falls back to the world number when LevelManager has no chunk list at dif, that list is
        // empty, or dif is above 4.
        if (LevelManager.singleton._chunks.Count > dif && LevelManager.singleton._chunks[dif].Count > 0 && dif <= 4)
            return dif;
        else
            return world;
    }

    public int ChooseChunk(int difficulty)
    {
        int rand = UnityEngine.Random.Range(0, range);
        int res = SearchForRightChunk(rand, difficulty);
        // Share added to each other chunk: with 5 chunks it is 1000/5/4 = 50, so the 4 remaining
        // chunks gain 200 in all; with a single chunk it is 0.
        int amount = _probasChunks[difficulty].Count > 1 ? 1000 / _probasChunks[difficulty].Count / (_probasChunks[difficulty].Count - 1) : 0;

        // Zeroing the picked weight makes this chunk least likely on the next draw at this
        // difficulty.
        _probasChunks[difficulty][res] = 0;

        if (_probasChunks[difficulty].Count - 1 == 0)
        {
            RebalanceProba(amount, difficulty, res);
        }
        else
        {
            RebalanceProba(amount, difficulty, res);
        }
        // Recomputes the running totals and range so the next draw sees the new weights.
        ComputeCumul();
        return res;
    }

    /// <summary>
    /// Keeps the indices where the running total is below rand and above every earlier kept total,
    /// then returns one of them at random; with none kept it returns 0.
    /// </summary>
    public int SearchForRightChunk(int rand, int diff)
    {
        int result = 0, max = 0;

        List<int> candidate = new List<int>();
        candidate.Clear();
        for (int i = 0; i < _probasChunksCumul[diff].Count; i++)
        {
            if (_probasChunksCumul[diff][i] < rand && max < _probasChunksCumul[diff][i])
            {
                result = i;
                max = _probasChunksCumul[diff][i];
                candidate.Add(i);
            }
        }
        if (candidate.Count == 0)
            result = 0;
        else
        {
            result = candidate[UnityEngine.Random.Range(0, candidate.Count)];
        }
        return result;

    }
    /// <summary>
    /// Adds amount to every weight in the list except the one at index.
    /// </summary>
    public void RebalanceProba(int amount, int diff, int index)
    {
        for (int i = 0; i < _probasChunks[diff].Count; i++)
        {
            if (index != i)
            {
                _probasChunks[diff][i] += amount;
            }
        }
    }

    /// <summary>
    /// Rebuilds every running-total list from scratch. The last weight of each list is never added
    /// to a running total or to range.
    /// </summary>
    public void ComputeCumul()
    {
        _probasChunksCumul.Clear();
        range = 0;
        for (int i = 0; i < _probasChunks.Count; i++)
        {
            List<int> tmp = new List<int>();
            tmp.Add(0);
            for (int j = 1; j < _probasChunks[i].Count; j++)
            {

                tmp.Add(tmp[j - 1] + _probasChunks[i][j - 1]);
                range += _probasChunks[i][j - 1];
            }
            _probasChunksCumul.Add(new List<int>(tmp));
        }

    }

}
