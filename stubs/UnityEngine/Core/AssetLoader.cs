// Stand-in for the Unity engine (core: reading assets from plain files), used by Resources and AssetBundle.
//
// FORMATS
// An asset's kind comes from its file extension:
//   .prefab  a GameObject tree, JSON (below); loading it asks for a GameObject, or for a component of its root
//   .asset   a ScriptableObject, JSON: {"type": "Namespace.Class", "fields": {<fields as below>}}
//   .txt .bytes .json .xml .csv .lua .ini .html .htm .yaml: a TextAsset holding the file's bytes and text
//   anything else (art: .png, .mat, .anim …) is a blank placeholder of the type asked for, named after the file;
//   an AudioClip whose text is a number is that many seconds of silence.
// A prefab object:
//   { "name": "Boot",                       (default: the file name without extension)
//     "active": true, "layer": 0, "tag": "Untagged",
//     "position": [x, y, z], "rotation": [x, y, z] (euler degrees), "scale": [x, y, z]   (local values)
//     "rectTransform": {"anchorMin": [x, y], "anchorMax": [x, y], "pivot": [x, y], "sizeDelta": [x, y]}
//                                            (present: the object has a RectTransform)
//     "components": [ {"type": "CBoot", "enabled": true, "fields": {"m_Speed": 2.5, "m_Target": {"ref": "Arm/Hand"}}} ],
//     "children": [ <prefab objects> ] }
// Component types are full names (or unique simple names) of loaded classes. "fields" sets serialized
// fields (public or [SerializeField]) by name; values are JSON as JsonUtility writes them (Vector3 is
// {"x":0,"y":1,"z":0}, enums by number or name, lists as arrays, [Serializable] classes as objects).
// A UnityEngine.Object field takes {"ref": "path/from/root"} (an object of this prefab, "" = the root; the
// field's type picks the GameObject or its component) or {"asset": "name"} (another asset: of the same
// bundle, else Resources.Load), or null.
// An asset bundle file is text: each line "#asset <name>" starts an asset (e.g. "#asset assets/prefab/boot.prefab"),
// whose content is the lines up to the next such line; lines before the first are ignored. Names ending in
// .unity make a scene bundle. LoadAsset takes the full name, the file name, or either without extension.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	internal static class AssetLoader
	{
		internal const string BundleEntryMark = "#asset ";

		static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".lua", ".ini", ".html", ".htm", ".yaml" };
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		// Loads (once per cache) the asset `name` as `type`; `loadAsset` resolves {"asset": …} references.
		internal static Object Load(Dictionary<string, Object> cache, string key, string name, Func<byte[]> read, Type type, Func<string, Type, Object> loadAsset)
		{
			string ext = Path.GetExtension(name).ToLowerInvariant();
			string kind = ext == ".prefab" ? "prefab" : ext == ".asset" ? "asset" : Array.IndexOf(s_TextExtensions, ext) >= 0 ? "text" : type.FullName;
			Object asset;
			if (!cache.TryGetValue(key + "|" + kind, out asset) || asset.m_Destroyed)
			{
				asset = Make(kind, name, read(), type, loadAsset);
				if (ReferenceEquals(asset, null)) return null;
				cache[key + "|" + kind] = asset;
			}
			if (asset is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)asset).GetComponent(type);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		static Object Make(string kind, string name, byte[] bytes, Type type, Func<string, Type, Object> loadAsset)
		{
			string baseName = Path.GetFileNameWithoutExtension(name);
			if (kind == "text")
				return new TextAsset(bytes) { name = baseName };
			if (kind == "prefab")
				return ReadPrefab(JObject.Parse(Text(bytes)), baseName, loadAsset);
			if (kind == "asset")
			{
				JObject j = JObject.Parse(Text(bytes));
				Type t = j["type"] != null ? FindType((string)j["type"]) : type;
				if (t == null || !typeof(ScriptableObject).IsAssignableFrom(t) || t.IsAbstract)
				{
					Debug.LogError(name + ": no ScriptableObject type '" + (string)j["type"] + "'");
					return null;
				}
				ScriptableObject so = (ScriptableObject)SerializedFields.NewInstance(t);
				so.name = baseName;
				if (j["fields"] is JObject) ApplyFields(so, (JObject)j["fields"], new Context(name, null, loadAsset));
				Messages.Call(so, "Awake");
				Messages.Call(so, "OnEnable");
				return so;
			}
			if (type.IsAbstract || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return null;
			float seconds;
			if (type == typeof(AudioClip) && float.TryParse(Text(bytes).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				return AudioClip.Create(baseName, (int)(seconds * 1000), 1, 1000, false);
			Object blank = (Object)SerializedFields.NewInstance(type);
			blank.name = baseName;
			return blank;
		}

		static string Text(byte[] bytes)
		{
			return new TextAsset(bytes).text;
		}

		internal static Type FindType(string name)
		{
			Type found;
			lock (s_Types)
				if (s_Types.TryGetValue(name, out found)) return found;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				found = asm.GetType(name);
				if (found != null) break;
			}
			if (found == null)
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = asm.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
						if (t != null && t.Name == name && typeof(Object).IsAssignableFrom(t)) { found = t; break; }
					if (found != null) break;
				}
			lock (s_Types) s_Types[name] = found;
			return found;
		}

		sealed class Context
		{
			public readonly string file;
			public readonly GameObject root;
			public readonly Func<string, Type, Object> loadAsset;

			public Context(string file, GameObject root, Func<string, Type, Object> loadAsset)
			{
				this.file = file;
				this.root = root;
				this.loadAsset = loadAsset;
			}
		}

		static GameObject ReadPrefab(JObject j, string name, Func<string, Type, Object> loadAsset)
		{
			List<KeyValuePair<Component, JObject>> fields = new List<KeyValuePair<Component, JObject>>();
			GameObject root = ReadObject(j, name, null, fields);
			Context ctx = new Context(name, root, loadAsset);
			foreach (KeyValuePair<Component, JObject> f in fields) ApplyFields(f.Key, f.Value, ctx);
			return root;
		}

		static Vector3 Vec3(JToken t, Vector3 fallback)
		{
			JArray a = t as JArray;
			return a == null ? fallback : new Vector3((float)a[0], (float)a[1], (float)a[2]);
		}

		static Vector2 Vec2(JToken t, Vector2 fallback)
		{
			JArray a = t as JArray;
			return a == null ? fallback : new Vector2((float)a[0], (float)a[1]);
		}

		static GameObject ReadObject(JObject j, string defaultName, Transform parent, List<KeyValuePair<Component, JObject>> fields)
		{
			JObject rect = j["rectTransform"] as JObject;
			GameObject go = new GameObject((string)j["name"] ?? defaultName, true, rect != null ? typeof(RectTransform) : typeof(Transform));
			if (j["active"] != null) go.m_ActiveSelf = (bool)j["active"];
			if (j["layer"] != null) go.layer = (int)j["layer"];
			if (j["tag"] != null) go.tag = (string)j["tag"];
			Transform t = go.transform;
			t.localPosition = Vec3(j["position"], Vector3.zero);
			t.localEulerAngles = Vec3(j["rotation"], Vector3.zero);
			t.localScale = Vec3(j["scale"], Vector3.one);
			if (rect != null)
			{
				RectTransform rt = (RectTransform)t;
				rt.anchorMin = Vec2(rect["anchorMin"], rt.anchorMin);
				rt.anchorMax = Vec2(rect["anchorMax"], rt.anchorMax);
				rt.pivot = Vec2(rect["pivot"], rt.pivot);
				rt.sizeDelta = Vec2(rect["sizeDelta"], rt.sizeDelta);
			}
			if (!ReferenceEquals(parent, null))
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			if (j["components"] is JArray)
				foreach (JObject c in (JArray)j["components"])
				{
					Type type = FindType((string)c["type"] ?? "");
					if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type))
					{
						Debug.LogError(defaultName + ": no component type '" + (string)c["type"] + "'");
						continue;
					}
					Component comp = (Component)SerializedFields.NewInstance(type);
					comp.m_GameObject = go;
					go.m_Components.Add(comp);
					if (c["enabled"] != null && comp is Behaviour) ((Behaviour)comp).m_Enabled = (bool)c["enabled"];
					if (c["fields"] is JObject) fields.Add(new KeyValuePair<Component, JObject>(comp, (JObject)c["fields"]));
				}
			if (j["children"] is JArray)
				foreach (JObject child in (JArray)j["children"]) ReadObject(child, "GameObject", t, fields);
			return go;
		}

		static void ApplyFields(object target, JObject values, Context ctx)
		{
			FieldInfo[] fields = SerializedFields.Of(target.GetType());
			foreach (JProperty p in values.Properties())
			{
				FieldInfo field = Array.Find(fields, f => f.Name == p.Name);
				if (field == null)
				{
					Debug.LogError(ctx.file + ": " + target.GetType().Name + " has no serialized field '" + p.Name + "'");
					continue;
				}
				field.SetValue(target, Convert(p.Value, field.FieldType, ctx));
			}
		}

		static object Convert(JToken token, Type type, Context ctx)
		{
			if (token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (typeof(Object).IsAssignableFrom(type))
			{
				JObject o = token as JObject;
				if (o != null && o["ref"] != null) return Resolve((string)o["ref"], type, ctx);
				if (o != null && o["asset"] != null) return ctx.loadAsset((string)o["asset"], type);
				Debug.LogError(ctx.file + ": a reference is {\"ref\": path} or {\"asset\": name}, not " + token.ToString(Newtonsoft.Json.Formatting.None));
				return null;
			}
			Type element = SerializedFields.ElementType(type);
			if (element != null)
			{
				System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				foreach (JToken item in (JArray)token) list.Add(Convert(item, element, ctx));
				if (!type.IsArray) return list;
				Array array = Array.CreateInstance(element, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			if (token is JObject && !type.IsPrimitive && type != typeof(string))
			{
				object value = SerializedFields.NewInstance(type);
				ApplyFields(value, (JObject)token, ctx);
				return value;
			}
			return token.ToObject(type);
		}

		static Object Resolve(string path, Type type, Context ctx)
		{
			if (ReferenceEquals(ctx.root, null))
			{
				Debug.LogError(ctx.file + ": {\"ref\": …} is only for prefabs");
				return null;
			}
			Transform t = path == "" || path == "." ? ctx.root.transform : ctx.root.transform.Find(path);
			if (ReferenceEquals(t, null))
			{
				Debug.LogError(ctx.file + ": no object at '" + path + "'");
				return null;
			}
			if (type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
			return t.gameObject.GetComponent(type);
		}
	}
}
