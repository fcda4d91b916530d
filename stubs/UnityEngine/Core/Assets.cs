// Stand-in for the Unity engine (core: ScriptableObject, TextAsset, Resources, AssetBundle and their
// requests): written from the program's callers. Assets are plain files; AssetLoader.cs describes the formats.
// Resources.Load("a/b") reads the file a/b.<any extension> under $UNITY_RESOURCES or dataPath/Resources.
// The async requests finish their work at once and report isDone from the next frame; reading
// .asset/.assetBundle before that returns the result, as Unity does by finishing the load.
// Resources.UnloadUnusedAssets unloads nothing (loaded assets stay cached).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public partial class ScriptableObject : Object
	{
	}

	public partial class TextAsset : Object
	{
		[NonSerialized] readonly byte[] m_Bytes;

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
			}
		}

	}

	public partial class ResourceRequest : AsyncOperation
	{
	}

	public partial class AssetBundleRequest : AsyncOperation
	{
		internal Object[] m_Assets = new Object[0];

		public Object asset { get { return m_Assets.Length > 0 ? m_Assets[0] : null; } }

		public Object[] allAssets { get { return m_Assets; } }
	}

	public partial class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_AssetBundle;

		public AssetBundle assetBundle { get { return m_AssetBundle; } }
	}

	public static partial class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		static string Root
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
				return string.IsNullOrEmpty(root) ? Application.dataPath + "/Resources" : root;
			}
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Root, path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full);
			string name = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
				if (Path.GetFileNameWithoutExtension(file) == name && !file.EndsWith(".meta", StringComparison.Ordinal)) return file;
			return null;
		}

		internal static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string file = FindFile(path);
			if (file == null) return null;
			return AssetLoader.Load(s_Cache, file, Path.GetFileName(file), () => File.ReadAllBytes(file), systemTypeInstance, Load);
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			PlayerLoop.Post(op.SetDone);
			return op;
		}
	}

	public partial class AssetBundle : Object
	{
		[NonSerialized] readonly List<KeyValuePair<string, byte[]>> m_Entries;
		[NonSerialized] readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

		AssetBundle(List<KeyValuePair<string, byte[]>> entries)
		{
			m_Entries = entries;
		}

		public bool isStreamedSceneAssetBundle
		{
			get { return m_Entries.TrueForAll(e => e.Key.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)); }
		}

		/// <summary>
		/// The crc argument is ignored here; Unity, given a non-zero crc, checks the content
		/// against it and fails the load on a mismatch.
		/// </summary>
		public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("AssetBundle.LoadFromFile: no file at " + path);
				return null;
			}
			byte[] data = File.ReadAllBytes(path);
			if (offset > 0)
			{
				if (offset > (ulong)data.Length) offset = (ulong)data.Length;
				byte[] rest = new byte[data.Length - (int)offset];
				Array.Copy(data, (int)offset, rest, 0, rest.Length);
				data = rest;
			}
			AssetBundle bundle = Parse(data);
			if (bundle == null) Debug.LogError("AssetBundle.LoadFromFile: " + path + " is not a bundle this stand-in can read");
			else bundle.name = Path.GetFileName(path);
			return bundle;
		}


		public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.m_AssetBundle = LoadFromFile(path, crc, offset);
			PlayerLoop.Post(request.SetDone);
			return request;
		}

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			AssetBundle bundle = binary == null ? null : Parse(binary);
			if (bundle == null) Debug.LogError("AssetBundle.LoadFromMemory: the bytes are not a bundle this stand-in can read");
			return bundle;
		}

		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.m_AssetBundle = LoadFromMemory(binary);
			PlayerLoop.Post(request.SetDone);
			return request;
		}

		// "#asset <name>" lines start the entries (see AssetLoader.cs); no entry: not a bundle.
		static AssetBundle Parse(byte[] data)
		{
			string text = Encoding.UTF8.GetString(data);
			List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
			string current = null;
			StringBuilder content = new StringBuilder();
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.TrimEnd('\r');
				if (line.StartsWith(AssetLoader.BundleEntryMark, StringComparison.Ordinal))
				{
					if (current != null) entries.Add(new KeyValuePair<string, byte[]>(current, Encoding.UTF8.GetBytes(content.ToString())));
					current = line.Substring(AssetLoader.BundleEntryMark.Length).Trim();
					content.Length = 0;
				}
				else if (current != null)
				{
					if (content.Length > 0) content.Append('\n');
					content.Append(line);
				}
			}
			if (current != null) entries.Add(new KeyValuePair<string, byte[]>(current, Encoding.UTF8.GetBytes(content.ToString())));
			return entries.Count == 0 ? null : new AssetBundle(entries);
		}

		static bool Matches(string entry, string name)
		{
			string file = Path.GetFileName(entry);
			return string.Equals(entry, name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(file, name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(Path.ChangeExtension(entry, null), name, StringComparison.OrdinalIgnoreCase);
		}

		internal Object LoadAsset(string name, Type type)
		{
			if (string.IsNullOrEmpty(name)) return null;
			foreach (KeyValuePair<string, byte[]> e in m_Entries)
				if (Matches(e.Key, name))
				{
					byte[] bytes = e.Value;
					return AssetLoader.Load(m_Loaded, e.Key, e.Key, () => bytes, type, LoadReferenced);
				}
			return null;
		}

		// A prefab's {"asset": name} reference: an asset of this bundle, else one under Resources.
		Object LoadReferenced(string name, Type type)
		{
			return LoadAsset(name, type) ?? Resources.Load(name, type);
		}

		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

		AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest();
			Object asset = LoadAsset(name, type);
			if (!ReferenceEquals(asset, null)) request.m_Assets = new[] { asset };
			PlayerLoop.Post(request.SetDone);
			return request;
		}

		public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }

		public Object[] LoadAllAssets()
		{
			List<Object> all = new List<Object>();
			foreach (KeyValuePair<string, byte[]> e in m_Entries)
			{
				Object o = LoadAsset(e.Key, typeof(Object));
				if (!ReferenceEquals(o, null)) all.Add(o);
			}
			return all.ToArray();
		}

		public AssetBundleRequest LoadAllAssetsAsync()
		{
			AssetBundleRequest request = new AssetBundleRequest();
			request.m_Assets = LoadAllAssets();
			PlayerLoop.Post(request.SetDone);
			return request;
		}

		// Unload(true) also destroys the assets loaded from the bundle (not the copies made from them).
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in m_Loaded.Values) PlayerLoop.DestroyNow(o);
			m_Loaded.Clear();
			m_Destroyed = true;
		}
	}
}
