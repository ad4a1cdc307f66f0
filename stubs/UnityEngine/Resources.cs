// Stand-in for Unity's Resources folder and TextAsset: loads text files, materials, blank textures and prefabs
// (the text format the README describes under "Data") from Engine.ResourcesPath, one shared instance per path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Loads assets from files under Engine.ResourcesPath by trying the extensions .txt, .prefab,
	/// .mat and .png in turn, keeping the first existing file that fits the requested type and
	/// caching it by path and extension. Prefab files hold one line per GameObject, with two spaces
	/// of indent per level of nesting. After " : " come semicolon-separated settings or components,
	/// and a component's name=value arguments set fields or writable properties by reflection.
	/// Arguments starting with @ name a path in the prefab and are resolved only after the whole
	/// file is read, so they can point forward.
	/// </summary>
	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() => text;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly (string ext, Type kind)[] kinds = { (".txt", typeof(TextAsset)), (".prefab", typeof(GameObject)), (".mat", typeof(Material)), (".png", typeof(Texture2D)) };
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static string Root => Engine.ResourcesPath ?? "Resources";
		static string Norm(string path) => path.Replace('\\', '/').Trim('/');

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type type)
		{
			path = Norm(path);
			bool component = typeof(Component).IsAssignableFrom(type), sprite = type == typeof(Sprite);
			foreach ((string ext, Type kind) in kinds)
			{
				bool fits = component ? kind == typeof(GameObject) : sprite ? ext == ".png" : type.IsAssignableFrom(kind);
				if (!fits)
					continue;
				string key = path + ext + (sprite ? "#sprite" : "");
				if (!cache.TryGetValue(key, out Object o) || o == null)
				{
					string file = Path.Combine(Root, path + ext);
					if (!File.Exists(file))
						continue;
					o = Read(file, ext, Path.GetFileName(path), sprite);
					cache[key] = o;
				}
				return component ? (o as GameObject)?.GetComponent(type) : o;
			}
			return null;
		}

		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			path = Norm(path);
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir))
				return new Object[0];
			IEnumerable<string> names = Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n, StringComparer.Ordinal);
			return names.Select(n => Load(path.Length == 0 ? n : path + "/" + n, systemTypeInstance)).Where(o => o != null).ToArray();
		}

		/// <summary>
		/// Nothing is freed and the cache keeps every loaded asset, while Unity unloads assets that
		/// nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

		internal static void Reset() => cache.Clear();

		static Object Read(string file, string ext, string name, bool sprite)
		{
			switch (ext)
			{
				case ".txt":
					return new TextAsset(File.ReadAllText(file, Encoding.UTF8)) { _name = name };
				case ".mat":
					Material m = new Material(name);
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
						if (p.Length == 5 && p[0] == "color")
							m.color = (Color)Convert(string.Join(" ", p, 1, 4), typeof(Color));
					}
					return m;
				case ".png":
					Texture2D tex = new Texture2D(name);
					// The .png file itself is never read, so the texture is blank and reports 4 by
					// 4, where Unity would give the image's pixels and size.
					return sprite ? Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
				default:
					return LoadPrefab(file, name);
			}
		}

		// ---- prefabs ----

		static GameObject LoadPrefab(string file, string name)
		{
			List<GameObject> stack = new List<GameObject>();
			List<(object target, MemberInfo member, string path)> refs = new List<(object, MemberInfo, string)>();
			GameObject root = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.TrimEnd(), t = line.Trim();
				if (t.Length == 0 || t.StartsWith("//"))
					continue;
				int depth = (line.Length - line.TrimStart(' ').Length) / 2;
				int sep = t.IndexOf(" : ", StringComparison.Ordinal);
				GameObject g = new GameObject(sep < 0 ? t : t.Substring(0, sep).Trim(), true);
				if (root == null)
				{
					root = g;
					g._name = name;
					depth = 0;
				}
				else
				{
					depth = Math.Max(1, Math.Min(depth, stack.Count));
					g.transform.SetParentRaw(stack[depth - 1].transform);
				}
				stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(g);
				if (sep >= 0)
					foreach (string item in Split(t.Substring(sep + 3), ';'))
						try { Apply(g, item.Trim(), refs); }
						catch (Exception e) { Debug.LogError("Prefab " + file + ": '" + item.Trim() + "': " + e.Message); }
			}
			foreach ((object target, MemberInfo member, string path) in refs)
			{
				Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
				Type mt = MemberType(member);
				object v = t == null ? null : typeof(Component).IsAssignableFrom(mt) ? t.gameObject.GetComponent(mt) : (object)t.gameObject;
				if (v == null)
					Debug.LogError("Prefab " + file + ": no '" + path + "' for " + member.Name);
				Set(target, member, v);
			}
			return root;
		}

		static void Apply(GameObject g, string item, List<(object, MemberInfo, string)> refs)
		{
			if (item.Length == 0)
				return;
			int eq = item.IndexOf('='), paren = item.IndexOf('(');
			if (eq > 0 && (paren < 0 || eq < paren))
			{
				string key = item.Substring(0, eq).Trim(), val = item.Substring(eq + 1).Trim();
				switch (key)
				{
					case "tag": g.tag = val; return;
					case "layer": g.layer = int.TryParse(val, out int l) ? l : LayerMask.NameToLayer(val); return;
					case "active": g._active = bool.Parse(val); return;
					case "pos": g.transform.lpos = (Vector3)Convert(val, typeof(Vector3)); return;
					case "scale": g.transform.lscale = (Vector3)Convert(val, typeof(Vector3)); return;
					case "rot": g.transform.lrot = Quaternion.Euler((Vector3)Convert(val, typeof(Vector3))); return;
				}
				throw new FormatException("unknown setting");
			}
			string typeName = (paren < 0 ? item : item.Substring(0, paren)).Trim();
			Type type = FindType(typeName) ?? throw new TypeLoadException("unknown component type " + typeName);
			Component c = type == typeof(Transform) ? g.transform : g.AddComponent(type);
			if (paren < 0)
				return;
			string args = item.Substring(paren + 1, item.LastIndexOf(')') - paren - 1);
			foreach (string arg in Split(args, ','))
			{
				int e = arg.IndexOf('=');
				if (e < 0)
					continue;
				string member = arg.Substring(0, e).Trim(), val = arg.Substring(e + 1).Trim();
				MemberInfo mi = FindMember(type, member) ?? throw new MissingMemberException(typeName, member);
				if (val.StartsWith("@") && typeof(Object).IsAssignableFrom(MemberType(mi)))
					refs.Add((c, mi, val.Substring(1).Trim('/')));
				else
					Set(c, mi, Convert(val, MemberType(mi)));
			}
		}

		static IEnumerable<string> Split(string s, char sep)
		{
			int level = 0, start = 0;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '(')
					level++;
				else if (s[i] == ')')
					level--;
				else if (s[i] == sep && level == 0)
				{
					yield return s.Substring(start, i - start);
					start = i + 1;
				}
			}
			yield return s.Substring(start);
		}

		static MemberInfo FindMember(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Inst | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
				PropertyInfo p = t.GetProperty(name, Inst | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite)
					return p;
			}
			return null;
		}

		static Type MemberType(MemberInfo m) => m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;

		static void Set(object target, MemberInfo m, object v)
		{
			if (m is FieldInfo f)
				f.SetValue(target, v);
			else
				((PropertyInfo)m).SetValue(target, v);
		}

		static object Convert(string v, Type type)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(string))
				return v;
			if (type.IsEnum)
				return Enum.ToObject(type, v.Split('|').Aggregate(0L, (acc, p) => acc | System.Convert.ToInt64(Enum.Parse(type, p.Trim()))));
			if (type.IsPrimitive)
				return type == typeof(bool) ? bool.Parse(v) : System.Convert.ChangeType(v, type, inv);
			if (typeof(Object).IsAssignableFrom(type))
				return Resources.Load(v, type);
			float[] n = v.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, inv)).ToArray();
			float N(int i) => i < n.Length ? n[i] : 0f;
			if (type == typeof(Vector2))
				return new Vector2(N(0), N(1));
			if (type == typeof(Vector3))
				return new Vector3(N(0), N(1), N(2));
			if (type == typeof(Vector4))
				return new Vector4(N(0), N(1), N(2), N(3));
			if (type == typeof(Color))
				return new Color(N(0), N(1), N(2), n.Length > 3 ? n[3] : 1f);
			if (type == typeof(Quaternion))
				return n.Length == 4 ? new Quaternion(n[0], n[1], n[2], n[3]) : Quaternion.Euler(N(0), N(1), N(2));
			if (type == typeof(Rect))
				return new Rect(N(0), N(1), N(2), N(3));
			throw new FormatException("cannot set a " + type.Name);
		}

		// Component type by simple name over all loaded assemblies: global namespace first, then UnityEngine, then any.
		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type t))
				return t;
			List<Type> found = new List<Type>();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
				found.AddRange(all.Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericTypeDefinition));
			}
			t = found.OrderBy(x => x.Namespace == null ? 0 : x.Namespace == "UnityEngine" ? 1 : 2).FirstOrDefault();
			if (t != null)
				types[name] = t;
			return t;
		}
	}
}
