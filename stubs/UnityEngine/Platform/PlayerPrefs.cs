// Stand-in for UnityEngine.PlayerPrefs: typed key-value store written through to <folder>/playerprefs.txt on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// One line per key: type char (i, f, s), tab, escaped key, tab, escaped value.
		const string FileName = "playerprefs.txt";
		static readonly Dictionary<string, (char type, string value)> s_Values = new Dictionary<string, (char, string)>();
		static string s_Folder;

		/// <summary>
		/// Values live in one text file under GAME_SAVE_DIR or ./save, whereas Unity uses
		/// per-platform storage such as the registry or a plist.
		/// </summary>
		static string DefaultFolder()
		{
			string env = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			return string.IsNullOrEmpty(env) ? Path.GetFullPath("save") : env;
		}

		/// <summary>Use dir (null: env GAME_SAVE_DIR, else ./save) and load what is saved there.</summary>
		public static void SetFolder(string dir)
		{
			s_Folder = string.IsNullOrEmpty(dir) ? DefaultFolder() : dir;
			s_Values.Clear();
			string path = Path.Combine(s_Folder, FileName);
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length == 3 && p[0].Length == 1) s_Values[Unescape(p[1])] = (p[0][0], Unescape(p[2]));
			}
		}

		static void EnsureLoaded() { if (s_Folder == null) SetFolder(null); }

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		static void Put(string key, char type, string value)
		{
			EnsureLoaded();
			if (key == null) throw new ArgumentNullException(nameof(key));
			if (s_Values.TryGetValue(key, out var old) && old.type == type && old.value == value) return;
			s_Values[key] = (type, value);
			// The file is rewritten on every change, whereas Unity keeps changes in memory until
			// Save or a normal quit.
			Save();
		}

		static bool TryGet(string key, char type, out string value)
		{
			EnsureLoaded();
			value = null;
			if (key == null || !s_Values.TryGetValue(key, out var v) || v.type != type) return false;
			value = v.value;
			return true;
		}

		public static void SetInt(string key, int value) => Put(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Put(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Put(key, 's', value ?? "");

		public static int GetInt(string key, int defaultValue) => TryGet(key, 'i', out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static float GetFloat(string key, float defaultValue) => TryGet(key, 'f', out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue) => TryGet(key, 's', out string v) ? v : defaultValue;

		/// <summary>Writes the whole store (also done by every change).</summary>
		public static void Save()
		{
			EnsureLoaded();
			Directory.CreateDirectory(s_Folder);
			var sb = new StringBuilder();
			foreach (var kv in s_Values)
				sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			string path = Path.Combine(s_Folder, FileName), tmp = path + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
			File.Move(tmp, path, true);
		}
	}
}
