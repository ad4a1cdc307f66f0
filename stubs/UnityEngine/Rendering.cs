// Stand-in for Unity's rendering side, which keeps what the code sets and draws nothing: Renderer and its kinds,
// Material (colours/textures by property name), Texture, Texture2D, Sprite, TextMesh, Projector, Camera, Screen,
// QualitySettings, GUIStyle, UnityEngine.UI.Text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the rendering state the game sets so that it can be read back. Materials store
	/// colours, textures and offsets in dictionaries by property name, renderers hand out
	/// per-renderer material copies on the first read of material or materials, and Camera.main
	/// searches Engine.cameras.
	/// </summary>
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Material source)
		{
			_name = source._name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		internal Material(string name) { _name = name; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
		public void SetTexture(string name, Texture value) => textures[name] = value;
		public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		internal override Object CloneAsset() => new Material(this);
	}

	public class Texture : Object
	{
		public int width { get; set; } = 4;
		public int height { get; set; } = 4;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
		internal Texture2D(string name) { _name = name; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, _name = texture?.name };
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		[NonSerialized] Material[] instances;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set
			{
				if (sharedMaterials.Length == 0)
					sharedMaterials = new Material[1];
				sharedMaterials[0] = value;
			}
		}

		// Reading material gives this renderer its own copy of the shared material, as Unity does.
		public Material material
		{
			get { return materials[0]; }
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				if (sharedMaterials.Length == 0)
					sharedMaterials = new Material[] { new Material("Default-Material") };
				if (instances == null || instances.Length != sharedMaterials.Length)
					instances = new Material[sharedMaterials.Length];
				for (int i = 0; i < sharedMaterials.Length; i++)
				{
					Material m = sharedMaterials[i];
					if (m == null || ReferenceEquals(m, instances[i]))
						continue;
					instances[i] = new Material(m) { _name = m._name + " (Instance)" };
					sharedMaterials[i] = instances[i];
				}
				return (Material[])sharedMaterials.Clone();
			}
			set { sharedMaterials = (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Projector : Behaviour
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		float? _aspect;
		public float orthographicSize = 5f;
		public float aspect { get { return _aspect ?? Screen.width / (float)Screen.height; } set { _aspect = value; } }

		// The enabled camera on an active object tagged "MainCamera" (or, failing that, named "Main Camera").
		public static Camera main
		{
			get
			{
				Camera named = null;
				foreach (Camera c in Engine.cameras)
				{
					if (!c.isActiveAndEnabled || c.destroyed)
						continue;
					if (c.go.tag == "MainCamera")
						return c;
					// Unity's Camera.main looks only at the MainCamera tag, so falling back to a
					// camera named Main Camera is this stub's own rule.
					if (named == null && c.go._name == "Main Camera")
						named = c;
				}
				return named;
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is fixed at 720 by 1280 here, while Unity reports the real window or display
		/// size.
		/// </summary>
		public static int width { get; } = 720;
		public static int height { get; } = 1280;
		public static int sleepTimeout { get; set; }
	}

	public static class QualitySettings
	{
		static int level = 1;
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		public static int shadowCascades { get; set; } = 1;
		public static float shadowDistance { get; set; } = 40f;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
		internal static void Reset() => level = 1;
	}

	public class GUIStyle
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
