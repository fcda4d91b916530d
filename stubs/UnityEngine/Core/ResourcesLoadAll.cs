// Stand-in for the Unity engine (core: Resources.LoadAll), used by the Lua stand-in: MoonSharp,
// which LuaInterface hands on to, sees the UnityEngine assembly and reads its script folder with
// Resources.LoadAll(path, typeof(TextAsset)). Like Resources.Load it reads plain files: every file
// of the folder path under the resources root, loaded as the given type (none for a missing folder).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static partial class Resources
	{
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> assets = new List<Object>();
			string dir = Path.Combine(Root, path.Replace('\\', '/'));
			if (Directory.Exists(dir))
			{
				string[] files = Directory.GetFiles(dir);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					if (file.EndsWith(".meta", StringComparison.Ordinal)) continue;
					Object asset = Load(path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(file), systemTypeInstance);
					if (asset != null) assets.Add(asset);
				}
			}
			return assets.ToArray();
		}
	}
}
