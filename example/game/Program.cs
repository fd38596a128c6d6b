// The start: plays the engine's part. Loads "Intro", runs frames until the game switches to "Lobby",
// prints what the player would see, then takes the host's input line by line.
using System;
using System.Collections.Generic;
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
				case "tap": if (Shown(arg) is GameObject tapped) Host.Tap(tapped); Host.Frame(); break;
				case "click": Message(Shown(arg), "OnClick"); Host.Frame(); break;
				case "press": Press(arg, true); Host.Frame(); break;
				case "release": Press(arg, false); Host.Frame(); break;
				case "key" when Enum.TryParse(arg, out KeyCode key): Host.PressKey(key); Host.Frame(); break;
				case "walk": Walk(arg); Host.Frame(); break;
				case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds): Host.Run(seconds); break;
				case "show": break;
				case "quit": return;
				default: Console.WriteLine("tap NAME | click NAME | press NAME | release NAME | key KEY | walk NAME | wait SECONDS | show | quit"); continue;
			}
			Arrive();
			Show();
			if (Host.QuitRequested) { Console.WriteLine("Application.Quit"); return; }
		}
	}

	// only a shown widget can be touched: the named one, else null and why not
	static GameObject Shown(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null) Console.WriteLine("no object " + name);
		else if (!go.activeInHierarchy) Console.WriteLine(name + " is hidden");
		else return go;
		return null;
	}

	// NGUI sends OnClick (or OnPress) to every script on the touched widget
	static void Message(GameObject go, string message, params object[] args)
	{
		if (go == null) return;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			mb.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null)?.Invoke(mb, args);
	}

	// NGUI's OnPress to a shown widget; while it is held the finger stays on it, so the screen's touch ray hits its collider
	public static void Press(string name, bool down)
	{
		GameObject go = Shown(name);
		if (down && go != null)
		{
			Collider c = go.GetComponent<Collider>();
			Host.RayHit = r => c;
			Host.MouseDown(new Vector2(640f, 360f));
			Host.SetTouch(new Vector2(640f, 360f));
		}
		else if (!down) { Host.ClearTouches(); Host.RayHit = null; }
		Message(go, "OnPress", down);
	}

	static Collider s_Faced;
	static Dictionary<Collider, GameObject> s_Touching = new Dictionary<Collider, GameObject>(); // each collider the player touches, and the object it belongs to

	// Walks the player to the named object as the joystick would: beside a solid one and facing it (the box cast hits it: a tagged
	// collider first, as the targeting compares tags), into a trigger; the physics' contact messages: exit for what is left behind,
	// enter for what is reached, and the trigger of the island the player is on.
	public static void Walk(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null || !go.activeInHierarchy) { Console.WriteLine("no object " + name); return; }
		MyCharacter me = MyCharacter._myCharacter;
		GameObject placed = Placed(go.transform);
		Collider[] own = go.GetComponentsInChildren<Collider>().Where(k => Placed(k.transform) == placed).ToArray(); // not those of what stands on it
		Collider solid = own.Where(k => !k.isTrigger && k.enabled).OrderBy(k => k.tag == "Untagged").FirstOrDefault();
		Vector3 at = go.transform.position, to = at;
		if (solid != null)
		{
			Vector3 d = at - me._transform.position;
			d.y = 0f;
			to -= (d.sqrMagnitude > 1e-6f ? d.normalized : Vector3.forward);
		}
		me._transform.position = to;
		me._baseCharacterTransform.LookAt(new Vector3(at.x, to.y, at.z));
		s_Faced = solid;
		Host.BoxCastHit = solid == null ? null : (center, direction) => solid;
		var now = new Dictionary<Collider, GameObject>();
		foreach (Collider c in own) now[c] = go;
		IslandCollider island = UnityEngine.Object.FindObjectsOfType<IslandCollider>().OrderBy(i => Vector3.Distance(i.transform.position, to)).FirstOrDefault();
		if (island != null) now[island.gameObject.GetComponents<Collider>().First(c => c.isTrigger)] = island.gameObject;
		foreach (var kv in s_Touching.Where(kv => kv.Key != null && !now.ContainsKey(kv.Key)).ToList()) Contact(kv.Key, kv.Value, false);
		foreach (var kv in now.Where(kv => !s_Touching.ContainsKey(kv.Key)).ToList()) Contact(kv.Key, kv.Value, true);
		s_Touching = now;
	}

	// the engine's contact messages both ways: between the collider's object (and the object it belongs to) and the player, his
	// status and, on board, his boat
	static void Contact(Collider c, GameObject owner, bool enter)
	{
		MyCharacter me = MyCharacter._myCharacter;
		var movers = new List<(GameObject, Collider)> { (me.gameObject, me._collider), (PlayerStatus.Instance.gameObject, me._collider) };
		if (MyCharacter.BuildInfo_MyShip != null) movers.Add((MyCharacter.BuildInfo_MyShip.gameObject, MyCharacter.BuildInfo_MyShip._CheckCollider));
		foreach (var (body, own) in movers)
		{
			bool trigger = c.isTrigger || own.isTrigger;
			foreach (GameObject self in new[] { c.gameObject, owner }.Distinct())
				if (trigger) Host.Trigger(self, own, enter); else Host.Collide(self, own, enter);
			if (trigger) Host.Trigger(body, c, enter); else Host.Collide(body, c, enter);
		}
	}

	// the world object a collider belongs to: one the scene placed in the world, on an island or in an island's group, a building or dropped loot
	static GameObject Placed(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			IslandCollider group = t.parent?.parent?.GetComponent<IslandCollider>();
			if (t.GetComponent<GetItemObject>() != null || t.GetComponent<BuildInfo>() != null || t.parent != null && (t.parent.name == "World"
				|| t.parent.GetComponent<IslandCollider>() != null) || group != null && new[] { group.g_AnimalGroup, group.g_RockGroup, group.g_PickObjectGroup }
				.Contains(t.parent.gameObject))
				return t.gameObject;
		}
		return null;
	}

	// a collider of the world (under its root, or one that a world object carries), not a widget
	static bool InWorld(Transform t) { return Placed(t) != null || t.root.name == "World"; }

	static ArrowInfo s_Arrived;

	// the arrow or stone just fired (while the shot is on, m_bArrowFireFInished) reaches what the player faces, once; with nothing
	// ahead it flies off
	public static void Arrive()
	{
		if (!GameManager.m_bArrowFireFInished) { s_Arrived = null; return; }
		foreach (ObjectPool pool in UnityEngine.Object.FindObjectsOfType<ObjectPool>())
			if (pool._currentArrowInfo != null && pool._currentArrowInfo != s_Arrived)
			{
				s_Arrived = pool._currentArrowInfo;
				if (s_Faced != null) Host.Trigger(s_Arrived.gameObject, s_Faced);
			}
	}

	static int s_LogShown;

	// The screen: the level, the shown labels with text (not faded out), the widgets the player can touch (with the icon each shows),
	// the filled gauges, the world objects near the player, and the new log lines.
	static void Show()
	{
		Console.WriteLine("== level " + Host.CurrentLevel + ", t=" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + "s");
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.gameObject.activeInHierarchy && l.alpha > 0f && !string.IsNullOrEmpty(l.text)))
			Console.WriteLine("  [" + l.name + "] " + l.text.Replace("\n", "\n      "));
		// the widgets: a collider that a script answers or a touch ray compares by its tag, each with the icon it shows, if any
		Collider[] colliders = UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray(); // of shown objects
		var touch = colliders.Where(c => !InWorld(c.transform) && (c.tag != "Untagged"
			|| c.GetComponent<MonoBehaviour>() != null)).Select(c => c.gameObject).Distinct().Select(g => g.name + g.GetComponentsInChildren<UISprite>()
			.Where(i => !string.IsNullOrEmpty(i.spriteName)).Select(i => "(" + i.spriteName + ")").FirstOrDefault());
		Console.WriteLine("  touch: " + string.Join(" ", touch)); // what `tap`, `click` and `press` reach
		var gauges = UnityEngine.Object.FindObjectsOfType<PlayerStatusGauge>().Select(g => (g.gameObject, g.sprite_Gauge))
			.Concat(UnityEngine.Object.FindObjectsOfType<RunGuage>().Select(g => (g.gameObject, g.sprite_Gauge)))
			.Concat(UnityEngine.Object.FindObjectsOfType<UIResearchMng>().Select(r => (r.g_RSCGaugeTypeA, r.sprite_RSCGaugeTypeA)).Where(r => r.Item1.activeInHierarchy))
			.Select(g => g.Item1.name + " " + (g.Item2.fillAmount * 100f).ToString("0", CultureInfo.InvariantCulture) + "%");
		Console.WriteLine("  gauges: " + string.Join(" ", gauges)); // the HUD's and, while investigating, the research gauge, as the code fills them
		if (MyCharacter._myCharacter != null)
		{
			Vector3 p = MyCharacter._myCharacter.transform.position;
			var near = colliders.Select(c => Placed(c.transform)).Where(g => g != null
				&& g != MyCharacter._myCharacter.gameObject && g.GetComponent<ObjectPool>() == null
				&& (g.GetComponent<IslandCollider>() != null || Vector3.Distance(g.transform.position, p) < 60f)).Distinct().Select(g => g.name);
			Console.WriteLine("  world: " + string.Join(" ", near)); // what `walk` reaches from here: the islands, and what is within 60
		}
		foreach (string s in Host.Log.Skip(s_LogShown)) Console.WriteLine("  log: " + s);
		s_LogShown = Host.Log.Count;
	}
}
