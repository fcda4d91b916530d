// Stand-in for the Unity engine (core: PlayerPrefs): written from the program's callers.
// Kept in persistentDataPath/PlayerPrefs.txt, one "type<TAB>key<TAB>value" line per key (key and value
// escaped with \t, \n, \\), read on first use and written by Save() and at Application.Quit().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public partial class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		/// <summary>
		/// Unity keeps PlayerPrefs in the registry on Windows and in a plist on macOS, not in a
		/// text file under persistentDataPath.
		/// </summary>
		static string FilePath { get { return Application.persistentDataPath + "/PlayerPrefs.txt"; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
					{
						string[] parts = line.Split('\t');
						if (parts.Length != 3) continue;
						string key = Unescape(parts[1]);
						string value = Unescape(parts[2]);
						if (parts[0] == "i") s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
						else s_Values[key] = value;
					}
				return s_Values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void Save()
		{
			if (s_Values == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "i" : "s";
				string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}
	}
}
