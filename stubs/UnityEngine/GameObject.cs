// Stand-in for Unity's GameObject: components, activity (OnEnable/OnDisable on every change), Find by path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool _active = true, isAsset, dontDestroy;
		internal string scene;
		/// <summary>
		/// Any string is accepted as the tag in this stub, unlike Unity, which throws when the tag
		/// is not defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is stored as the layer here, unlike Unity, which only allows layers 0 to 31 and
		/// logs an error for values outside that range.
		/// </summary>
		public int layer { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		// asset: part of a loaded prefab, outside the scene (no messages, not found by Find).
		internal GameObject(string name, bool asset)
		{
			_name = name;
			isAsset = asset;
			transform = new Transform { go = this };
			comps.Add(transform);
			if (!asset)
			{
				scene = Engine.activeScene;
				Engine.objects.Add(this);
			}
		}

		public bool activeSelf => _active;
		public bool activeInHierarchy => _active && ((object)transform._parent == null || transform._parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
				return transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			Cloner.FillSerialized(c);
			if (!isAsset && !destroyed)
			{
				Engine.Attach(c);
				if (c is MonoBehaviour m)
					Engine.Sync(m);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps)
				if (c is T t)
					return t;
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in comps)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in comps)
				if (c is T t)
					r.Add(t);
			return r.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}

		// Self first, then depth-first in sibling order; inactive objects are skipped unless asked for.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> r = new List<T>();
			Collect(this, r, includeInactive);
			return r.ToArray();
		}

		static void Collect<T>(GameObject g, List<T> r, bool inactive)
		{
			if (!inactive && !g.activeInHierarchy)
				return;
			foreach (Component c in g.comps)
				if (c is T t)
					r.Add(t);
			foreach (Transform t in g.transform.children)
				Collect(t.gameObject, r, inactive);
		}

		// Active objects only; the first segment of "A/B/C" may be at any depth; first match in creation/sibling order.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.objects.ToArray())
				if ((object)g.transform._parent == null && !g.destroyed)
				{
					GameObject r = Search(g, path);
					if (r != null)
						return r;
				}
			return null;
		}

		static GameObject Search(GameObject g, string[] path)
		{
			if (!g._active)
				return null;
			if (g._name == path[0])
			{
				GameObject r = Follow(g, path, 1);
				if (r != null)
					return r;
			}
			foreach (Transform t in g.transform.children)
			{
				GameObject r = Search(t.gameObject, path);
				if (r != null)
					return r;
			}
			return null;
		}

		static GameObject Follow(GameObject g, string[] path, int i)
		{
			if (i == path.Length)
				return g;
			foreach (Transform t in g.transform.children)
				if (t.gameObject._active && t.gameObject._name == path[i])
				{
					GameObject r = Follow(t.gameObject, path, i + 1);
					if (r != null)
						return r;
				}
			return null;
		}
	}
}
