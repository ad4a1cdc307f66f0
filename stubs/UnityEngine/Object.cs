// Stand-in for Unity's object model: Object (null semantics of destroyed objects, Instantiate, Destroy),
// Component, Behaviour, MonoBehaviour (coroutines), Coroutine, YieldInstruction, WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Gives UnityEngine's object model in-process. Destroyed objects compare equal to null and
	/// convert to false. Destroy queues objects on Engine.pendingDestroy. MonoBehaviour coroutines
	/// are registered with Engine and handed to Engine.Advance as soon as they start. Instantiate
	/// goes through Cloner, which works in three passes. First, CopyTree copies a GameObject tree
	/// and maps each original to its copy. Next, the fields of every copied component are copied
	/// through that map, so Objects inside the tree point at their copies. Finally, the new
	/// components are attached to Engine and the root is refreshed. Assets that are not GameObjects
	/// or Components are copied by CloneAsset and given a new id.
	/// </summary>
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		internal string _name;

		public string name
		{
			get { return this is Component c && c.go != null ? c.go._name : _name; }
			set
			{
				if (this is Component c && c.go != null)
					c.go._name = value;
				else
					_name = value;
			}
		}


		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null, null);
		public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, position, rotation);

		public static void Destroy(Object obj)
		{
			if (!Dead(obj))
				Engine.pendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null)
				g.transform.root.gameObject.dontDestroy = true;
		}

		// Copy of an asset that is not a GameObject (Texture, Material...). Overridden where an asset holds mutable collections.
		internal virtual Object CloneAsset() => (Object)MemberwiseClone();
		internal void NewIdentity() { id = ++nextId; destroyed = false; }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public string tag { get { return go?.tag; } set { go.tag = value; } }
		public T GetComponent<T>() => go == null ? default : go.GetComponent<T>();
		public Component GetComponent(Type type) => go?.GetComponent(type);
		public T[] GetComponents<T>() => go == null ? new T[0] : go.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go == null ? default : go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go == null ? new T[0] : go.GetComponentsInChildren<T>(includeInactive);
		internal virtual void Tick(float dt, float unscaledDt) { }
		[Obsolete("Property renderer has been deprecated. Use GetComponent<Renderer>() instead.")]
		public Component renderer => throw new NotSupportedException("renderer property has been deprecated");
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (this is MonoBehaviour m)
					Engine.Sync(m);
			}
		}
		public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal Messages msgs;
		[NonSerialized] internal bool awoken, started, live;
		[NonSerialized] internal List<Coroutine> routines;

		public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo mi = Messages.Find(GetType(), methodName, Type.EmptyTypes);
			if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Begin((IEnumerator)mi.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null), methodName);
		}

		Coroutine Begin(IEnumerator routine, string method)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (go == null || destroyed || go.isAsset || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine, method = method };
			(routines ??= new List<Coroutine>()).Add(co);
			Engine.coroutines.Add(co);
			Engine.Advance(co);
			return co;
		}

		public void StopCoroutine(IEnumerator routine) => Stop(c => c.routine == routine);
		public void StopCoroutine(Coroutine routine) => Stop(c => c == routine);
		public void StopCoroutine(string methodName) => Stop(c => c.method == methodName);
		public void StopAllCoroutines() => Stop(c => true);

		void Stop(Predicate<Coroutine> which)
		{
			if (routines == null)
				return;
			foreach (Coroutine c in routines)
				if (which(c))
					c.done = true;
			routines.RemoveAll(c => c.done);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal Coroutine wait;
		internal double resumeAt;
		internal int lastFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Instantiate: copies a hierarchy with its components as Unity's serializer does (serialized fields of game
	// scripts, all fields of the stand-ins), remapping references into the copied hierarchy.
	static class Cloner
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly stubs = typeof(Object).Assembly;
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		public static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = original.CloneAsset();
				copy.NewIdentity();
				copy._name = original._name + "(Clone)";
				return copy;
			}
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, map);
			root._name = src._name + "(Clone)";
			Transform rt = root.transform;
			if (parent != null)
			{
				rt.SetParentRaw(parent);
				rt.lpos = src.transform.lpos;
				rt.lrot = src.transform.lrot;
			}
			else
			{
				rt.lpos = src.transform.position;
				rt.lrot = src.transform.rotation;
			}
			if (pos.HasValue)
				rt.position = pos.Value;
			if (rot.HasValue)
				rt.rotation = rot.Value;
			foreach (KeyValuePair<object, object> kv in map)
				if (kv.Key is Component c && !(c is Transform))
					CopyFields(c, (Component)kv.Value, map);
			foreach (object v in map.Values)
				if (v is Component c && !(c is Transform))
					Engine.Attach(c);
			Engine.Refresh(root);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject s, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(s._name, false) { tag = s.tag, layer = s.layer, _active = s._active };
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.lpos = s.transform.lpos;
			g.transform.lrot = s.transform.lrot;
			g.transform.lscale = s.transform.lscale;
			foreach (Component c in s.comps)
			{
				if (c is Transform)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform t in s.transform.children)
				CopyTree(t.gameObject, map).transform.SetParentRaw(g.transform);
			return g;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				object v = f.GetValue(from);
				if (Copy(ref v, f.FieldType, map, depth))
					f.SetValue(to, v);
			}
		}

		// Fields Unity would serialize: public or [SerializeField] on game types, every field on the stand-ins
		// (engine internals excepted); never static, readonly or [NonSerialized] ones.
		static FieldInfo[] Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] r))
				return r;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Inst))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral)
						continue;
					if (t.Assembly == stubs || f.IsPublic || f.IsDefined(typeof(SerializeField), true))
						list.Add(f);
				}
			return fieldCache[type] = list.ToArray();
		}

		// Copies one value the way the serializer does; false when the type is not one it keeps (the new object keeps its own).
		static bool Copy(ref object v, Type type, Dictionary<object, object> map, int depth)
		{
			if (v == null)
				return !type.IsValueType && Serializable(type);
			if (v is Object o)
			{
				if (map.TryGetValue(o, out object m))
					v = m;
				return true;
			}
			if (v is string || type.IsPrimitive || type.IsEnum)
				return true;
			if (type.IsValueType)
				return true;
			if (depth > 7 || !Serializable(type))
				return false;
			if (v is Array a)
			{
				Type et = type.GetElementType();
				Array n = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = a.GetValue(i);
					if (Copy(ref e, et, map, depth + 1))
						n.SetValue(e, i);
				}
				v = n;
				return true;
			}
			if (v is IList l && type.IsGenericType)
			{
				Type et = type.GetGenericArguments()[0];
				IList n = (IList)Activator.CreateInstance(type);
				foreach (object e in l)
				{
					object x = e;
					n.Add(Copy(ref x, et, map, depth + 1) ? x : null);
				}
				v = n;
				return true;
			}
			// The runtime type is cloned, so an instance of a derived class stays derived, while
			// Unity's serializer rebuilds a plain serialized field as its declared type.
			object copy = memberwise.Invoke(v, null);
			CopyFields(v, copy, map, depth + 1);
			v = copy;
			return true;
		}

		static bool Serializable(Type t)
		{
			if (t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum || t.IsValueType)
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
		}

		// Unity's serializer never leaves a serialized [Serializable] class or List<T> field null.
		internal static void FillSerialized(object target, int depth = 0)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly == stubs)
					continue;
				foreach (FieldInfo f in t.GetFields(Inst))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
						continue;
					Type ft = f.FieldType;
					bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
					bool cls = ft.IsClass && ft != typeof(string) && !ft.IsArray && !typeof(Object).IsAssignableFrom(ft) && Serializable(ft)
						&& ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
					if (!(list || cls) || f.GetValue(target) != null || depth > 7)
						continue;
					object v = Activator.CreateInstance(ft, true);
					f.SetValue(target, v);
					if (cls)
						FillSerialized(v, depth + 1);
				}
			}
		}
	}
}
