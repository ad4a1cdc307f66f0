// Stand-in for the Unity engine's host side: what Unity itself does around the game's scripts
// (the player loop, scene loading, the Resources folder). Not a Unity API; run/ and the tests call it.
using System;

namespace UnityEngine
{
	public static class Engine
	{
		// Folder that Resources.Load reads (src/Resources). Set by the host.
		public static string ResourcesPath;

		// Registers the builder that SceneManager.LoadSceneAsync(name) runs.
		public static void RegisterScene(string name, Action build) { throw new NotImplementedException(); }

		// A fresh world: destroys every object, clears time, input, pending work and registered scenes,
		// then raises Resetting so the other stand-ins clear their own state.
		public static void Reset() { throw new NotImplementedException(); }

		// One frame of the player loop (see shared design): pending Starts, FixedUpdate, Update,
		// coroutines, LateUpdate, LateStep (tweens), deferred Destroys.
		public static void Step() { throw new NotImplementedException(); }

		// Steps frames for the given simulated seconds (frame step = Time.fixedDeltaTime, 0.02 s).
		public static void Run(float seconds) { throw new NotImplementedException(); }

		// Raised once per frame after LateUpdate with (scaled delta time, unscaled delta time): tweens hook here.
		public static event Action<float, float> LateStep;

		// Raised by Reset, after the world is cleared.
		public static event Action Resetting;
	}
}
