// Stand-in for Unity's scene loading: scenes are builders registered with Engine.RegisterScene; loading runs the
// builder at once (Single mode first destroys the old scene's objects, DontDestroyOnLoad ones excepted).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; } = 1f;
		public bool isDone { get; internal set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single, Additive
	}

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.LoadScene(sceneName, mode == LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			Engine.LoadScene(sceneName, mode == LoadSceneMode.Single);
			return new AsyncOperation();
		}

		[System.Obsolete("Use SceneManager.UnloadSceneAsync.")]
		public static bool UnloadScene(string sceneName)
		{
			Engine.UnloadScene(sceneName);
			return true;
		}
	}
}
