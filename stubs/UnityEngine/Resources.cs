// Stands in for Unity's Resources and prefabs. A prefab is a JSON file, Resources/<path>.json beside
// the assemblies, holding an object tree:
//   name, pos (local position), text (a GUIText), rect [x, y, w, h] and texture (a GUITexture's
//   pixelInset and image),
//   anim (an Animation), camera (a Camera with that field of view),
//   scripts { "ClassName": { "field": value } } and children [ ... ].
// A script field of an object type names a path inside the prefab ("" for its root), a Texture field
// names a texture resource, arrays name lists, and other fields take their JSON value.
// A texture is a placeholder image Resources/<path>.png.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		/// <summary>The prefab or texture at that path, or null when there is no such file.</summary>
		public static Object Load(string path)
		{
			Object asset;
			if (s_loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(Root, path);
			if (File.Exists(file + ".json"))
			{
				asset = Prefab.Read(file + ".json");
			}
			else if (File.Exists(file + ".png"))
			{
				asset = new Texture(Path.GetFileName(path));
			}
			if (asset != null) s_loaded[path] = asset;
			return asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		/// <summary>Forgets the loaded assets; the next Load reads them again.</summary>
		public static void UnloadUnusedAssets()
		{
			// Unity frees only assets nothing references and returns an AsyncOperation; this drops
			// every cached asset, so a later Load of a path returns a new object.
			s_loaded.Clear();
		}
	}

	internal static class Prefab
	{
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		internal static GameObject Read(string file)
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				List<KeyValuePair<Component, JsonElement>> bindings = new List<KeyValuePair<Component, JsonElement>>();
				GameObject root = Build(doc.RootElement, null, bindings);
				foreach (KeyValuePair<Component, JsonElement> b in bindings)
				{
					foreach (JsonProperty field in b.Value.EnumerateObject())
					{
						FieldInfo fi = b.Key.GetType().GetField(field.Name, BindingFlags.Public | BindingFlags.Instance);
						if (fi == null) throw new InvalidDataException(file + ": " + b.Key.GetType().Name + " has no field " + field.Name);
						fi.SetValue(b.Key, Value(fi.FieldType, field.Value, root.transform, file));
					}
				}
				return root;
			}
		}

		static GameObject Build(JsonElement node, Transform parent, List<KeyValuePair<Component, JsonElement>> bindings)
		{
			JsonElement e;
			GameObject go = new GameObject(node.GetProperty("name").GetString(), true);
			Transform t = go.transform;
			if (parent != null) t.Attach(parent);
			if (node.TryGetProperty("pos", out e)) t.localPosition = Vector(e);
			if (node.TryGetProperty("text", out e)) Add<GUIText>(go).text = e.GetString();
			if (node.TryGetProperty("rect", out e) || node.TryGetProperty("texture", out e))
			{
				GUITexture tex = Add<GUITexture>(go);
				if (node.TryGetProperty("rect", out e)) tex.pixelInset = new Rect(e[0].GetSingle(), e[1].GetSingle(), e[2].GetSingle(), e[3].GetSingle());
				if (node.TryGetProperty("texture", out e)) tex.texture = Resources.Load(e.GetString()) as Texture;
			}
			if (node.TryGetProperty("anim", out e)) Add<Animation>(go);
			if (node.TryGetProperty("camera", out e)) Add<Camera>(go).fieldOfView = e.GetSingle();
			if (node.TryGetProperty("scripts", out e))
			{
				foreach (JsonProperty script in e.EnumerateObject())
				{
					Component com = (Component)Activator.CreateInstance(ScriptType(script.Name));
					com.gameObject = go;
					go.components.Add(com);
					bindings.Add(new KeyValuePair<Component, JsonElement>(com, script.Value));
				}
			}
			if (node.TryGetProperty("children", out e))
			{
				foreach (JsonElement child in e.EnumerateArray()) Build(child, t, bindings);
			}
			return go;
		}

		static T Add<T>(GameObject go) where T : Component, new()
		{
			T com = new T();
			com.gameObject = go;
			go.components.Add(com);
			return com;
		}

		static Vector3 Vector(JsonElement e) { return new Vector3(e[0].GetSingle(), e[1].GetSingle(), e[2].GetSingle()); }

		static Type ScriptType(string name)
		{
			Type type;
			if (!s_types.TryGetValue(name, out type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.First(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				s_types[name] = type;
			}
			return type;
		}

		static object Value(Type type, JsonElement e, Transform root, string file)
		{
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				Array arr = Array.CreateInstance(element, e.GetArrayLength());
				for (int i = 0; i < arr.Length; i++) arr.SetValue(Value(element, e[i], root, file), i);
				return arr;
			}
			if (type == typeof(Texture)) return Resources.Load(e.GetString());
			if (typeof(Object).IsAssignableFrom(type))
			{
				string path = e.GetString();
				Transform t = path.Length == 0 ? root : root.Find(path);
				if (t == null) throw new InvalidDataException(file + ": no object at " + path);
				if (type == typeof(GameObject)) return t.gameObject;
				Component com = t.gameObject.components.FirstOrDefault(c => type.IsInstanceOfType(c));
				if (com == null) throw new InvalidDataException(file + ": " + path + " has no " + type.Name);
				return com;
			}
			if (type == typeof(Vector3)) return Vector(e);
			return e.Deserialize(type);
		}

		/// <summary>Copies the tree into the scene, then wakes it as Unity does.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				MonoBehaviour script = pair.Key as MonoBehaviour;
				if (script == null) continue;
				// Only public fields are copied; Unity also copies private fields marked
				// SerializeField and does not copy public fields it cannot serialize.
				foreach (FieldInfo fi in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (fi.DeclaringType.Assembly == typeof(Object).Assembly) continue;
					fi.SetValue(pair.Value, Remap(fi.GetValue(script), map));
				}
			}
			PlayerLoop.AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the name, where Unity appends "(Clone)" to the root's; activeSelf,
			// tag and layer are not copied and start as true, "Untagged" and 0, where Unity copies
			// them.
			GameObject go = new GameObject(original.name, true);
			go.asset = false;
			if (parent != null) go.transform.Attach(parent);
			else PlayerLoop.roots.Add(go.transform);
			map[original] = go;
			foreach (Component com in original.components)
			{
				Component c = com is Transform ? go.transform : (Component)Activator.CreateInstance(com.GetType());
				if (!(com is Transform))
				{
					c.gameObject = go;
					go.components.Add(c);
				}
				com.CopyTo(c);
				if (com is Behaviour) ((Behaviour)c).enabled = ((Behaviour)com).enabled;
				map[com] = c;
			}
			foreach (Transform child in original.transform) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Object mapped;
			if ((object)obj != null && map.TryGetValue(obj, out mapped)) return mapped;
			Array arr = value as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
				return copy;
			}
			// Lists and other references that are not mapped objects or arrays stay shared with
			// the original; Unity's Instantiate gives the copy its own copy of serialized lists
			// and classes.
			return value;
		}
	}
}
