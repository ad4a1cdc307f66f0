/*
 * Builds one pool per particle prefab under Resources/Particles, ordered by name. Each pool's
 * index in _pool is the ParticleType cast onto its objects and the index that states pass, such as
 * 11, 18 and 40. Every pool except index 0 gets five inactive copies with stopped systems. A state
 * takes an inactive entry, activates and plays it, and deactivates it to give it back. Update
 * copies each pool's Length into count every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ParticlesManager : MonoBehaviour {
	public static ParticlesManager singleton;

	int _poolSize = 5;
	public List<int> count = new List<int> ();

	public List<CustomPool<Particles>> _pool = new List<CustomPool<Particles>> ();

	private ParticlesManager () {
	}

	public static ParticlesManager Singleton {
		get {
			return singleton;
		}
	}

	void Awake()
	{
		ParticlesManager.singleton = this;

		var x = Resources.LoadAll ("Particles/", typeof(GameObject)).Cast<GameObject> ().ToArray ();
		// Sorting by name makes the indices independent of load order, but adding or renaming a
		// prefab shifts every later index.
		x = x.OrderBy (p => p.name).ToArray ();

		Debug.Log (">>>" + x [11]);

		for (int i = 0; i < x.Length; i++)
		{
			count.Add (0);

			// For index 0 only the single instantiated object is configured, and newObject is
			// never called.
			if (i == 0) {
				GameObject temp;
				CustomPool<Particles> tempPool;
				ParticleSystem tempPS;

				temp = Instantiate (x [i]);
				tempPool = new CustomPool<Particles> (temp, transform);

				temp.GetComponent<Particles> ()._type = (ParticleType)i;
				tempPS = temp.transform.GetChild (0).GetComponent<ParticleSystem>();
				temp.name = temp.name.Split (new []{' '})[0];
				tempPS.Stop ();
				temp.SetActive (false);

				_pool.Add (tempPool);
			}
			else
			{
				GameObject temp;
				CustomPool<Particles> tempPool;
				ParticleSystem tempPS;

				temp = Instantiate (x [i]);
				tempPool = new CustomPool<Particles> (temp, transform);
				temp.SetActive (false);
				for (int j = 0; j < _poolSize; j++) {
					temp = tempPool.newObject ();

					temp.GetComponent<Particles> ()._type = (ParticleType)i;
					tempPS = temp.transform.GetChild (0).GetComponent<ParticleSystem>();
					temp.name = temp.name.Split (new []{' '})[0];
					tempPS.Stop ();
					temp.SetActive (false);
				}
				_pool.Add (tempPool);
			}
		}
	}

	void Update () {
		for (int i = 0; i < _pool.Count; i++) {
			// count has one slot per prefab, added in Awake, so it lines up with _pool by index.
			count [i] = _pool [i].Length ();	
		}
	}
}
