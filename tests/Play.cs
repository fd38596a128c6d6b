// The test host: one engine at a time, each test from a fresh save folder and a freshly loaded level.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

public static class Play
{
	// A fresh save folder; `save` writes keys into it before anything loads.
	public static void NewSave(Action save = null)
	{
		Host.Reset(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
		Levels.Define();
		save?.Invoke();
	}

	// Loads a level as the engine would and runs its first frame.
	public static void Load(string level)
	{
		Host.LoadLevel(level);
		Host.Frame();
	}

	// A saved game (keys written by `save`) continued: the lobby loads it into the statics, then the Game level.
	public static void Continue(Action save = null)
	{
		NewSave(save);
		Load("Lobby");
		Load("Game");
	}

	public static string Log() { return string.Join("\n", Host.Log); }

	public static string Toast() { return GlobalToast.Instance.lbl_Msg.text; }

	// nothing the job ran threw
	public static void Clean() { var e = Host.Log.FindAll(l => l.StartsWith("Exception")); Assert.True(e.Count == 0, string.Join("\n", e)); }

	// NGUI's OnClick to every script on the level's widget of that name that has one; the player must see the widget
	public static void Click(string name)
	{
		var go = Host.Find(name);
		Assert.True(go != null && go.activeInHierarchy, name + " is missing or hidden");
		foreach (var mb in go.GetComponents<MonoBehaviour>()) Handler(mb, "OnClick", 0)?.Invoke(mb, null);
	}

	// NGUI's OnClick/OnPress, sent to a component as the touched widget would.
	public static void Send(Component c, string message, params object[] args)
	{
		MethodInfo m = Handler(c, message, args.Length) ?? throw new MissingMethodException(c.GetType().Name, message);
		m.Invoke(c, args);
	}

	static MethodInfo Handler(Component c, string message, int args)
	{
		foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (m.Name == message && m.GetParameters().Length == args) return m;
		return null;
	}
}
