// The start: plays the engine's part. Loads "Intro", runs frames until the game switches to "Lobby",
// prints what the player would see, then takes the host's input line by line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset(Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "save");
		Levels.Define();
		Host.LoadLevel("Intro");
		Host.RunUntil(() => Host.CurrentLevel == "Lobby", 10f);
		Host.Run(4f);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', 2);
			string arg = w.Length > 1 ? w[1] : "";
			int shown = Host.Log.Count;
			switch (w[0])
			{
				case "tap": Host.Tap(Host.Find(arg)); Host.Frame(); break;
				case "click": Message(arg, "OnClick"); Host.Frame(); break;
				case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.Frame(); break;
				case "face": Face(arg); Host.Frame(); break;
				case "wait": Host.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "show": break;
				case "quit": return;
				default: Console.WriteLine("tap NAME | click NAME | key KEY | face NAME | wait SECONDS | show | quit"); continue;
			}
			Show();
			if (Host.QuitRequested) { Console.WriteLine("Application.Quit"); return; }
		}
	}

	// NGUI sends OnClick to every script on the touched widget; only a shown widget can be touched.
	static void Message(string name, string message)
	{
		GameObject go = Host.Find(name);
		if (go == null) { Console.WriteLine("no object " + name); return; }
		if (!go.activeInHierarchy) { Console.WriteLine(name + " is hidden"); return; }
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			mb.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(mb, null);
	}

	// The player's box cast hits the named object's solid collider (a tagged one first, as the targeting compares tags); `face` alone: nothing ahead.
	static void Face(string name)
	{
		GameObject go = name == "" ? null : Host.Find(name);
		Collider c = go == null ? null : go.GetComponentsInChildren<Collider>(true).Where(k => !k.isTrigger).OrderBy(k => k.tag == "Untagged").FirstOrDefault();
		if (name != "" && c == null) Console.WriteLine("no collider " + name);
		Host.BoxCastHit = c == null ? null : (center, direction) => c;
	}

	static int s_LogShown;

	// The screen: the level, the active labels with text, and the new log lines.
	static void Show()
	{
		Console.WriteLine("== level " + Host.CurrentLevel + ", t=" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + "s");
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.gameObject.activeInHierarchy && !string.IsNullOrEmpty(l.text)))
			Console.WriteLine("  [" + l.name + "] " + l.text);
		foreach (string s in Host.Log.Skip(s_LogShown)) Console.WriteLine("  log: " + s);
		s_LogShown = Host.Log.Count;
	}
}
