// Stand-in for the Unity engine's host side: what Unity itself does around the game's scripts
// (the player loop, messages, coroutines, scene loading, the Resources folder). Not a Unity API; run/ and the tests call it.
// Also holds UnityEngine.Time, which the loop drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Folder that Resources.Load reads (src/Resources). Set by the host.
		public static string ResourcesPath;

		// Unscaled length of one frame.
		public const float FrameTime = 0.02f;

		// Raised once per frame after LateUpdate with (scaled delta time, unscaled delta time): tweens hook here.
		public static event Action<float, float> LateStep;

		// Raised by Reset, after the world is cleared.
		public static event Action Resetting;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Component> tickers = new List<Component>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string activeScene = "";
		internal static int frame;
		internal static bool inFixed;
		static double fixedDebt;

		// Registers the builder that SceneManager.LoadSceneAsync(name) runs.
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// A fresh world: destroys every object, clears time, input, pending work and registered scenes,
		// then raises Resetting so the other stand-ins clear their own state.
		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.comps)
					c.destroyed = true;
			}
			objects.Clear(); behaviours.Clear(); colliders.Clear(); tickers.Clear(); cameras.Clear();
			coroutines.Clear(); pendingDestroy.Clear(); scenes.Clear();
			activeScene = ""; frame = 0; inFixed = false; fixedDebt = 0;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			QualitySettings.Reset();
			Resetting?.Invoke();
		}

		// Steps frames for the given simulated seconds.
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n; i++)
				Step();
		}

		// One frame of the player loop: pending Starts, FixedUpdates (+ trigger/collision messages), Update,
		// coroutines, animators and audio, LateUpdate, LateStep (tweens), deferred Destroys.
		public static void Step()
		{
			frame++;
			Input.BeginFrame();
			Time.BeginFrame();
			RunStarts();
			// Unity's fixed timestep on scaled time: once per frame at timeScale 1, never at 0, once or twice at 1.15.
			fixedDebt += Engine.FrameTime * (double)Time.timeScale;
			while (fixedDebt >= Time.fixedDeltaTime - 1e-7 && Time.timeScale > 0f)
			{
				fixedDebt -= Time.fixedDeltaTime;
				inFixed = true;
				try
				{
					ForEach(m => m.FixedUpdate);
					Physics.Step();
				}
				finally { inFixed = false; }
			}
			ForEach(m => m.Update);
			StepCoroutines();
			foreach (Component c in tickers.ToArray())
				if (!c.destroyed)
					c.Tick(Time.deltaTime, Time.unscaledDeltaTime);
			ForEach(m => m.LateUpdate);
			try { LateStep?.Invoke(Time.deltaTime, Time.unscaledDeltaTime); }
			catch (Exception e) { Debug.LogException(e); }
			FlushDestroys();
			Input.EndFrame();
		}

		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour m in behaviours.ToArray())
				{
					if (m.started || !m.live || m.destroyed)
						continue;
					m.started = true;
					again = true;
					Call(m, m.msgs.Start);
				}
			}
		}

		// The app loses (false) or gets back (true) the focus: OnApplicationFocus to every running script that has it.
		public static void Focus(bool focus)
		{
			ForEach(m => m.OnApplicationFocus, focus);
		}

		static void ForEach(Func<Messages, MethodInfo> pick, params object[] args)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
			{
				MethodInfo mi = pick(m.msgs);
				if (mi != null && m.started && m.live && !m.destroyed)
					Call(m, mi, args);
			}
		}

		internal static void Call(MonoBehaviour m, MethodInfo mi, params object[] args)
		{
			if (mi == null)
				return;
			try { mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// Sends a message to every script on a GameObject (used for trigger and collision messages).
		internal static void Send(GameObject g, Func<Messages, MethodInfo> pick, object arg)
		{
			if (g == null || g.destroyed || !g.activeInHierarchy)
				return;
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && !m.destroyed && m.awoken)
					Call(m, pick(m.msgs), arg);
		}

		// ---- registration and activity ----

		internal static void Attach(Component c)
		{
			if (c is MonoBehaviour m)
			{
				m.msgs = Messages.Of(m.GetType());
				behaviours.Add(m);
			}
			else if (c is Collider col)
				colliders.Add(col);
			else if (c is Camera cam)
				cameras.Add(cam);
			else if (c is Animator || c is AudioSource)
				tickers.Add(c);
		}

		// Brings every MonoBehaviour under g in line with its activity: Awake once when first active, then OnEnable/OnDisable.
		internal static void Refresh(GameObject g)
		{
			if (g.isAsset || g.destroyed)
				return;
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m)
					Sync(m);
			foreach (Transform t in g.transform.children.ToArray())
				Refresh(t.gameObject);
		}

		internal static void Sync(MonoBehaviour m)
		{
			GameObject g = m.gameObject;
			if (m.destroyed || g == null || g.isAsset)
				return;
			bool active = g.activeInHierarchy;
			if (active && !m.awoken)
			{
				m.awoken = true;
				Call(m, m.msgs.Awake);
			}
			if (!g.activeInHierarchy)
				m.StopAllCoroutines();
			bool live = m.awoken && !m.destroyed && m.enabled && g.activeInHierarchy;
			if (live == m.live)
				return;
			m.live = live;
			Call(m, live ? m.msgs.OnEnable : m.msgs.OnDisable);
		}

		// ---- coroutines ----

		internal static void Advance(Coroutine co)
		{
			co.lastFrame = frame;
			co.wait = null;
			co.resumeAt = 0;
			object y;
			try
			{
				if (!co.routine.MoveNext())
				{
					co.done = true;
					return;
				}
				y = co.routine.Current;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				co.done = true;
				return;
			}
			if (y is WaitForSeconds w)
				co.resumeAt = Time.clock + w.seconds;
			else if (y is Coroutine c)
				co.wait = c;
			else if (y is IEnumerator nested && co.owner != null)
				co.wait = co.owner.StartCoroutine(nested);
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.lastFrame == frame)
					continue;
				if (co.owner.destroyed || co.owner.gameObject == null || !co.owner.gameObject.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				if (co.wait != null ? !co.wait.done : Time.clock + 1e-6 < co.resumeAt)
					continue;
				Advance(co);
			}
			coroutines.RemoveAll(c =>
			{
				if (c.done)
					c.owner.routines?.Remove(c);
				return c.done;
			});
		}

		// ---- destruction ----

		static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list)
					DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(m => m.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			tickers.RemoveAll(c => c.destroyed);
			cameras.RemoveAll(c => c.destroyed);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null)
				return;
			if (o is GameObject g)
			{
				Disable(g);
				MarkDestroyed(g);
				Transform p = g.transform._parent;
				if ((object)p != null)
					p.children.Remove(g.transform);
				g.transform._parent = null;
			}
			else if (o is Transform t)
				DestroyNow(t.gameObject);
			else if (o is Component c)
			{
				if (c is MonoBehaviour m)
					Teardown(m);
				c.destroyed = true;
				c.gameObject?.comps.Remove(c);
			}
			else
				o.destroyed = true;
		}

		static void Disable(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m)
					Teardown(m);
			foreach (Transform t in g.transform.children.ToArray())
				Disable(t.gameObject);
		}

		// A script going away: OnDisable if it was live, and its coroutines stopped.
		static void Teardown(MonoBehaviour m)
		{
			if (m.live)
			{
				m.live = false;
				Call(m, m.msgs.OnDisable);
			}
			m.StopAllCoroutines();
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.comps)
				c.destroyed = true;
			foreach (Transform t in g.transform.children)
				MarkDestroyed(t.gameObject);
		}

		// ---- scenes ----

		internal static void LoadScene(string name, bool single)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
				return;
			}
			if (single)
				foreach (GameObject g in objects.ToArray())
					if ((object)g.transform._parent == null && !g.dontDestroy && !g.destroyed)
						DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			activeScene = name;
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void UnloadScene(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.scene == name && (object)g.transform._parent == null && !g.dontDestroy && !g.destroyed)
					DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
		}
	}

	// The message methods of one MonoBehaviour type, found over its whole class hierarchy, non-public ones too.
	internal sealed class Messages
	{
		public MethodInfo Awake, Start, Update, FixedUpdate, LateUpdate, OnEnable, OnDisable, OnTriggerEnter, OnTriggerExit, OnCollisionEnter, OnApplicationFocus;
		static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();

		public static Messages Of(Type t)
		{
			if (cache.TryGetValue(t, out Messages m))
				return m;
			Type[] none = Type.EmptyTypes, col = { typeof(Collider) };
			m = new Messages
			{
				Awake = Find(t, "Awake", none), Start = Find(t, "Start", none), Update = Find(t, "Update", none),
				FixedUpdate = Find(t, "FixedUpdate", none), LateUpdate = Find(t, "LateUpdate", none),
				OnEnable = Find(t, "OnEnable", none), OnDisable = Find(t, "OnDisable", none),
				OnTriggerEnter = Find(t, "OnTriggerEnter", col), OnTriggerExit = Find(t, "OnTriggerExit", col),
				OnCollisionEnter = Find(t, "OnCollisionEnter", new[] { typeof(Collision) }),
				OnApplicationFocus = Find(t, "OnApplicationFocus", new[] { typeof(bool) })
			};
			cache[t] = m;
			return m;
		}

		public static MethodInfo Find(Type t, string name, Type[] args)
		{
			const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo mi = t.GetMethod(name, f, null, args, null);
				if (mi != null)
					return mi;
			}
			return null;
		}
	}

	public static class Time
	{
		static float scale = 1f;
		internal static double clock;
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float unscaledDeltaTime => Engine.FrameTime;
		public static float deltaTime => Engine.inFixed ? fixedDeltaTime : Engine.FrameTime * scale;

		internal static void BeginFrame()
		{
			clock += Engine.FrameTime * scale;
		}

		internal static void Reset()
		{
			scale = 1f;
			fixedDeltaTime = 0.02f;
			clock = 0;
		}
	}
}
