// Stand-in for the engine's player loop and scene loader: levels, prefabs, placeholders (Fill), frames, messages, coroutines, Invoke, Destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		const double Eps = 1e-5;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static List<GameObject> s_Objects = new List<GameObject>();       // every GameObject, scene and asset, in creation order
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>(); // scene behaviours, in creation order
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<Invocation> s_Invokes = new List<Invocation>();
		static List<KeyValuePair<Object, double>> s_PendingDestroy = new List<KeyValuePair<Object, double>>();
		static List<KeyValuePair<string, AsyncOperation>> s_PendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		static Dictionary<string, KeyValuePair<Type[], Action>> s_Levels = new Dictionary<string, KeyValuePair<Type[], Action>>();
		static Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double s_Time;
		internal static bool s_BuildingAsset;
		static int s_Suspend; // > 0 while a level or placeholders are being built: no messages yet

		internal class Invocation { public MonoBehaviour Target; public string Name; public double At; }

		static partial void ResetInput();
		static partial void EndFrameInput();

		// ---- log ----
		public static List<string> Log = new List<string>();
		public static bool EchoLog;
		public static void WriteLog(string line)
		{
			Log.Add(line);
			if (EchoLog) Console.WriteLine(line);
		}
		internal static void LogException(Exception e, string where)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var st = e.StackTrace;
			string at = string.IsNullOrEmpty(st) ? "" : " " + st.Split('\n')[0].Trim();
			WriteLog("Exception: " + e.GetType().Name + ": " + e.Message + " [" + where + "]" + at);
		}

		// ---- levels ----
		public static string CurrentLevel { get; private set; }
		public static List<string> LevelsLoaded = new List<string>();

		public static void DefineLevel(string name, Type[] roots, Action setup = null)
		{
			s_Levels[name] = new KeyValuePair<Type[], Action>(roots, setup);
		}

		/// <summary>
		/// The old level is destroyed and the new one built and woken inside this call; Unity's
		/// scene loading completes only at the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (!s_Levels.TryGetValue(name, out var level))
			{
				WriteLog("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var go in s_Objects.ToArray())
				if (!go.m_Destroyed && !go.m_IsAsset && (object)go.transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			CurrentLevel = name;
			LevelsLoaded.Add(name);
			s_Suspend++;
			try
			{
				var roots = new List<GameObject>();
				foreach (var t in level.Key)
				{
					var go = new GameObject(t.Name);
					roots.Add(go);
					AddComponent(go, t);
				}
				var visited = new HashSet<object>(ReferenceEqualityComparer.Instance);
				foreach (var go in roots)
					foreach (var c in go.m_Components.ToArray()) if (!(c is Transform)) FillComponent(c, 0, visited, new List<GameObject>());
				if (level.Value != null)
					try { level.Value(); } catch (Exception e) { LogException(e, "level " + name + " setup"); }
			}
			finally { s_Suspend--; }
			AwakeAndEnable(SceneRoots());
			RunDestroys(); // Destroy() called while the level woke up (duplicate singletons) happens before any Start
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			s_PendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		static void RunPendingLoads()
		{
			while (s_PendingLoads.Count > 0)
			{
				var p = s_PendingLoads[0];
				s_PendingLoads.RemoveAt(0);
				LoadLevel(p.Key);
				p.Value.isDone = true;
			}
		}

		static List<GameObject> SceneRoots()
		{
			return s_Objects.Where(g => !g.m_Destroyed && !g.m_IsAsset && (object)g.transform.m_Parent == null).ToList();
		}

		// all Awakes first, then OnEnable (objects that become active during this run get theirs at once)
		static void AwakeAndEnable(List<GameObject> roots)
		{
			// Every Awake in the trees runs before any OnEnable here; Unity calls each script's
			// OnEnable right after that script's own Awake, before moving on to other scripts.
			foreach (var g in roots) AwakeTree(g);
			foreach (var g in roots) Refresh(g);
		}
		static void AwakeTree(GameObject go)
		{
			if (s_Suspend > 0 || go.m_Destroyed || go.m_IsAsset || !go.activeInHierarchy) return;
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour b && !b.m_Awoken && !b.m_Destroyed && go.activeInHierarchy) { b.m_Awoken = true; Send(b, "Awake"); }
			foreach (var t in go.transform.m_Children.ToArray()) AwakeTree(t.m_GameObject);
		}

		// ---- prefabs and placeholders ----
		public static GameObject Prefab(string name, params Type[] components)
		{
			bool was = s_BuildingAsset;
			s_BuildingAsset = true;
			try
			{
				var go = new GameObject(name);
				foreach (var t in components) AddComponent(go, t);
				foreach (var c in go.m_Components.ToArray()) if (!(c is Transform)) Fill(c);
				return go;
			}
			finally { s_BuildingAsset = was; }
		}

		public static void Fill(Component c)
		{
			if (Object.IsNull(c)) return;
			var made = new List<GameObject>();
			bool live = s_Suspend == 0 && !c.m_GameObject.m_IsAsset;
			s_Suspend++;
			try { FillComponent(c, 0, new HashSet<object>(ReferenceEqualityComparer.Instance), made); }
			finally { s_Suspend--; }
			if (live) AwakeAndEnable(made);
		}

		static void FillComponent(Component c, int depth, HashSet<object> visited, List<GameObject> made)
		{
			if (visited.Add(c)) FillFields(c, c.GetType(), c, depth, visited, made, 0);
		}

		static bool Has(FieldInfo f, string attr)
		{
			foreach (var a in f.GetCustomAttributesData())
				if (a.AttributeType.Name == attr || a.AttributeType.Name == attr + "Attribute") return true;
			return false;
		}

		static bool IsPlainSerializable(Type t)
		{
			return t.IsClass && t.IsSerializable && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
				&& t.Assembly != typeof(object).Assembly && t != typeof(string);
		}

		static void FillFields(object target, Type type, Component owner, int depth, HashSet<object> visited, List<GameObject> made, int plainDepth)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object)
				&& t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(All))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					// Private [SerializeField] fields and public [HideInInspector] fields are left
					// as they are here, though Unity serializes both, so in Unity their null
					// strings, arrays and lists come back empty after loading.
					if (!f.IsPublic) continue;
					if (Has(f, "HideInInspector")) continue;
					var ft = f.FieldType;
					object v = f.GetValue(target);
					if (ft == typeof(string)) { if (v == null) f.SetValue(target, ""); }
					else if (typeof(Object).IsAssignableFrom(ft))
					{
						// An unassigned public reference gets a placeholder, found among the level
						// roots or newly made, and null elements of Object arrays get one too; in
						// Unity such references stay null.
						if (v == null && plainDepth == 0) f.SetValue(target, Placeholder(ft, f.Name, owner, depth, visited, made));
					}
					else if (ft.IsArray && ft.GetArrayRank() == 1)
					{
						var et = ft.GetElementType();
						if (v == null) f.SetValue(target, Array.CreateInstance(et, 0));
						else if (plainDepth == 0 && (typeof(Object).IsAssignableFrom(et) || et == typeof(string)))
						{
							var a = (Array)v;
							for (int i = 0; i < a.Length; i++)
								if (a.GetValue(i) == null) a.SetValue(et == typeof(string) ? "" : Placeholder(et, f.Name + i, owner, depth, visited, made), i);
						}
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (v == null) f.SetValue(target, Activator.CreateInstance(ft)); }
					else if (IsPlainSerializable(ft) && plainDepth < 3)
					{
						if (v == null)
						{
							var ctor = ft.GetConstructor(Type.EmptyTypes);
							if (ctor == null) continue;
							try { v = ctor.Invoke(null); } catch { continue; }
							f.SetValue(target, v);
						}
						if (visited.Add(v)) FillFields(v, ft, owner, depth, visited, made, plainDepth + 1);
					}
				}
		}

		static Type EngineType(string name) { return typeof(Object).Assembly.GetType("UnityEngine." + name); }

		static object Placeholder(Type ft, string name, Component owner, int depth, HashSet<object> visited, List<GameObject> made)
		{
			var og = owner.m_GameObject;
			bool isComp = typeof(Component).IsAssignableFrom(ft);
			if (!og.m_IsAsset && (isComp || ft == typeof(GameObject)) && ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour))
			{
				// a root of the level that has one
				foreach (var r in SceneRoots())
				{
					if (ft == typeof(GameObject) || ft == typeof(Transform))
					{
						if (string.Equals(r.m_Name, name, StringComparison.OrdinalIgnoreCase)) return ft == typeof(GameObject) ? (object)r : r.transform;
					}
					else { var c = r.GetComponent(ft); if ((object)c != null) return c; }
				}
			}
			if (ft == typeof(GameObject) || ft == typeof(Transform) || ft == typeof(Component))
			{
				var g = NewChild(og, name, made);
				return ft == typeof(GameObject) ? (object)g : g.transform;
			}
			if (isComp)
			{
				var ct = ft;
				if (ft.FullName == "UnityEngine.Collider") ct = EngineType("BoxCollider") ?? ft;
				else if (ft.FullName == "UnityEngine.Renderer") ct = EngineType("MeshRenderer") ?? ft;
				if (ct.IsAbstract || ct == typeof(MonoBehaviour) || ct == typeof(Behaviour)) return null;
				var g = NewChild(og, name, made);
				var comp = AddComponent(g, ct);
				if ((object)comp != null && depth < 3) FillComponent(comp, depth + 1, visited, made);
				return comp;
			}
			if (ft.IsAbstract) return null;
			var ctor = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor == null) return null;
			try { var o = (Object)ctor.Invoke(null); o.m_Name = name; return o; }
			catch { return null; }
		}

		static GameObject NewChild(GameObject owner, string name, List<GameObject> made)
		{
			var g = new GameObject(name);
			g.m_IsAsset = owner.m_IsAsset;
			g.transform.SetParentRaw(owner.transform);
			made.Add(g);
			return g;
		}

		// ---- components and messages ----
		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
			{
				WriteLog("AddComponent: cannot add a component of type " + type.Name);
				return null;
			}
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (Exception e) { LogException(e, "AddComponent " + type.Name); return null; }
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (c is MonoBehaviour b && !go.m_IsAsset)
			{
				s_Behaviours.Add(b);
				Sync(b);
			}
			return c;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, All, null, Type.EmptyTypes, null);
			return s_Methods[(type, name)] = m;
		}

		internal static void Send(MonoBehaviour b, string msg)
		{
			var m = FindMethod(b.GetType(), msg);
			if (m == null) return;
			try
			{
				var r = m.Invoke(b, null);
				if (r is IEnumerator e) StartCoroutine(b, e, null);
			}
			catch (Exception e) { LogException(e, b.GetType().Name + "." + msg); }
		}

		// brings one behaviour's messages in line with its state: Awake once active, OnEnable/OnDisable, coroutines die when inactive
		internal static void Sync(MonoBehaviour b)
		{
			var go = b.m_GameObject;
			if (s_Suspend > 0 || b.m_Destroyed || (object)go == null || go.m_IsAsset) return;
			bool act = go.activeInHierarchy && !b.m_Dying;
			if (act && !b.m_Awoken)
			{
				b.m_Awoken = true;
				Send(b, "Awake");
				if (b.m_Destroyed) return;
				act = go.activeInHierarchy && !b.m_Dying;
			}
			bool want = act && b.m_Enabled;
			if (want && !b.m_Live) { b.m_Live = true; Send(b, "OnEnable"); }
			else if (!want && b.m_Live) { b.m_Live = false; Send(b, "OnDisable"); }
			if (!act) StopCoroutines(b, null);
		}

		internal static void Refresh(GameObject go)
		{
			if (s_Suspend > 0 || go.m_IsAsset || go.m_Destroyed) return;
			foreach (var c in go.m_Components.ToArray()) if (c is MonoBehaviour b) Sync(b);
			foreach (var t in go.transform.m_Children.ToArray()) Refresh(t.m_GameObject);
		}

		internal static List<Object> FindAll(Type type, bool firstOnly)
		{
			var r = new List<Object>();
			foreach (var go in s_Objects)
			{
				if (go.m_Destroyed || go.m_IsAsset || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				else foreach (var c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
				if (firstOnly && r.Count > 0) break;
			}
			return r;
		}

		/// <summary>
		/// Inactive objects match too and the whole name is compared; Unity's GameObject.Find
		/// returns only active objects and treats a name containing '/' as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var go in s_Objects) if (!go.m_Destroyed && !go.m_IsAsset && go.m_Name == name) return go;
			return null;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
		{
			if (routine == null) { WriteLog("Coroutine couldn't be started: the routine is null"); return null; }
			if (b.m_Destroyed || b.m_Dying || b.m_GameObject.m_IsAsset || !b.m_GameObject.activeInHierarchy)
			{
				WriteLog("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_Owner = b, m_Root = routine, m_Name = name };
			c.m_Stack.Push(routine);
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour b, Predicate<Coroutine> which)
		{
			foreach (var c in s_Coroutines)
				if (!c.m_Done && ReferenceEquals(c.m_Owner, b) && (which == null || which(c))) c.m_Done = true;
		}

		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				var e = c.m_Stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex) { LogException(ex, c.m_Owner.GetType().Name + " coroutine"); c.m_Done = true; return; }
				if (c.m_Done) return;
				if (!moved)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) { c.m_Done = true; return; }
					continue;
				}
				object y = e.Current;
				c.m_WaitFor = null;
				c.m_ResumeTime = 0;
				c.m_EndOfFrame = false;
				c.m_ResumeFrame = Time.frameCount + 1;
				if (y is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
				if (y is WaitForSeconds w) c.m_ResumeTime = s_Time + w.m_Seconds;
				else if (y is Coroutine || y is AsyncOperation) c.m_WaitFor = y;
				else if (y is WaitForEndOfFrame) { c.m_EndOfFrame = true; if (s_InFrame) c.m_ResumeFrame = Time.frameCount; }
				return;
			}
		}

		static bool Due(Coroutine c, bool endOfFrame)
		{
			if (c.m_Done || c.m_EndOfFrame != endOfFrame || Time.frameCount < c.m_ResumeFrame || s_Time + Eps < c.m_ResumeTime) return false;
			if (c.m_WaitFor is Coroutine w) return w.m_Done;
			if (c.m_WaitFor is AsyncOperation op) return op.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var c in s_Coroutines.ToArray()) if (Due(c, endOfFrame)) Step(c);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour b, string name, float t)
		{
			s_Invokes.Add(new Invocation { Target = b, Name = name, At = s_Time + t });
		}

		static void RunInvokes()
		{
			var due = s_Invokes.Where(i => i.At <= s_Time + Eps).OrderBy(i => i.At).ToList();
			foreach (var i in due)
			{
				if (!s_Invokes.Remove(i) || i.Target.m_Destroyed) continue;
				var m = FindMethod(i.Target.GetType(), i.Name);
				if (m == null) { WriteLog("Trying to Invoke method: " + i.Target.GetType().Name + "." + i.Name + " couldn't be called."); continue; }
				try { m.Invoke(i.Target, null); }
				catch (Exception e) { LogException(e, i.Target.GetType().Name + "." + i.Name); }
			}
		}

		// ---- Destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if (Object.IsNull(obj)) return;
			s_PendingDestroy.Add(new KeyValuePair<Object, double>(obj, s_Time + t));
		}

		static void RunDestroys()
		{
			for (int guard = 0; guard < 10; guard++)
			{
				var due = s_PendingDestroy.Where(p => p.Value <= s_Time + Eps).ToList();
				if (due.Count == 0) return;
				s_PendingDestroy.RemoveAll(p => p.Value <= s_Time + Eps);
				foreach (var p in due) DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				if (go.m_Dying) return;
				go.m_Dying = true;
				Refresh(go); // OnDisable down the hierarchy, coroutines stop
				SendDestroy(go);
				go.transform.SetParentRaw(null);
				MarkDestroyed(go);
			}
			else if (obj is Transform) WriteLog("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					if (b.m_Dying) return;
					b.m_Dying = true;
					Sync(b);
					StopCoroutines(b, null);
					if (b.m_Awoken) Send(b, "OnDestroy");
				}
				c.m_GameObject.m_Components.Remove(c);
				c.m_Destroyed = true;
			}
			else obj.m_Destroyed = true;
			Purge();
		}

		static void SendDestroy(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray()) if (c is MonoBehaviour b && b.m_Awoken && !b.m_Destroyed) Send(b, "OnDestroy");
			foreach (var t in go.transform.m_Children.ToArray()) SendDestroy(t.m_GameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (var c in go.m_Components)
			{
				c.m_Destroyed = true;
				if (c is MonoBehaviour b) { b.m_Live = false; StopCoroutines(b, null); }
			}
			foreach (var t in go.transform.m_Children) MarkDestroyed(t.m_GameObject);
		}

		static void Purge()
		{
			s_Objects.RemoveAll(g => g.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Invokes.RemoveAll(i => i.Target.m_Destroyed);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return CloneTree(go, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
			if (original is Component c)
			{
				var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				CloneTree(c.m_GameObject, map);
				return (Object)map[c];
			}
			var o = original.CloneRaw();
			o.m_Name = original.m_Name + "(Clone)";
			return o;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject root;
			s_Suspend++;
			try
			{
				root = CopyTree(src, null, map);
				root.m_Name = src.m_Name + "(Clone)";
				root.transform.m_LocalPosition = src.transform.position;
				root.transform.m_LocalRotation = src.transform.rotation;
				foreach (var kv in map.ToList())
					if (kv.Key is Component sc && !(sc is Transform)) CopyFields(kv.Value, kv.Value.GetType(), map, 0, typeof(MonoBehaviour), typeof(Behaviour), typeof(Component));
			}
			finally { s_Suspend--; }
			AwakeAndEnable(new List<GameObject> { root });
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.m_Name);
			g.m_IsAsset = false;
			g.m_Active = src.m_Active;
			g.tag = src.tag;
			g.layer = src.layer;
			g.hideFlags = src.hideFlags;
			map[src] = g;
			Transform t = g.transform, st = src.transform;
			map[st] = t;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			if ((object)parent != null) t.SetParentRaw(parent);
			foreach (var c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				var n = (Component)c.CloneRaw();
				n.m_GameObject = g;
				if (n is MonoBehaviour b)
				{
					b.m_Awoken = b.m_Started = b.m_Live = b.m_Dying = false;
					s_Behaviours.Add(b);
				}
				g.m_Components.Add(n);
				map[c] = n;
			}
			foreach (var ch in st.m_Children.ToArray()) CopyTree(ch.m_GameObject, t, map);
			return g;
		}

		// every instance field of t and its bases up to a stop type: arrays, lists and serializable classes copied, references into the clone remapped
		static void CopyFields(object dst, Type t, Dictionary<object, object> map, int depth, params Type[] stops)
		{
			// Private, [NonSerialized] and Dictionary fields are copied and remapped as well;
			// Unity's Instantiate carries over only serialized fields, and it never serializes a
			// Dictionary.
			for (; t != null && Array.IndexOf(stops, t) < 0; t = t.BaseType)
				foreach (var f in t.GetFields(All))
				{
					if (f.IsLiteral) continue;
					var v = f.GetValue(dst);
					var nv = CopyValue(v, map, depth);
					if (!ReferenceEquals(v, nv)) f.SetValue(dst, nv);
				}
		}

		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v is Delegate) return v;
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : v;
			if (depth > 4) return v;
			var t = v.GetType();
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				if (a.Rank == 1 && !t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) nl.Add(CopyValue(x, map, depth + 1));
				return nl;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				var nd = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry x in (IDictionary)v) nd[CopyValue(x.Key, map, depth + 1)] = CopyValue(x.Value, map, depth + 1);
				return nd;
			}
			if (IsPlainSerializable(t))
			{
				var c = s_MemberwiseClone.Invoke(v, null);
				CopyFields(c, t, map, depth + 1, typeof(object));
				return c;
			}
			return v;
		}

		// ---- the frame ----
		static bool s_InFrame;

		public static void Frame(float dt = 0.02f)
		{
			s_InFrame = true;
			try
			{
				Time.deltaTime = dt * Time.timeScale;
				s_Time += Time.deltaTime;
				Time.frameCount++;
				RunPendingLoads();
				RunDestroys(); // those requested between frames
				foreach (var b in s_Behaviours.ToArray())
					if (b.m_Live && !b.m_Started && !b.m_Destroyed) { b.m_Started = true; Send(b, "Start"); }
				// No FixedUpdate is ever sent in this frame, unlike Unity's player loop, which
				// sends it at its fixed timestep.
				SendStarted("Update");
				RunCoroutines(false);
				RunInvokes();
				SendStarted("LateUpdate");
				RunCoroutines(true);
				RunDestroys();
				RunPendingLoads();
				s_Coroutines.RemoveAll(c => c.m_Done);
			}
			finally { s_InFrame = false; }
			EndFrameInput();
		}

		static void SendStarted(string msg)
		{
			foreach (var b in s_Behaviours.ToArray())
				if (b.m_Live && b.m_Started && !b.m_Destroyed) Send(b, msg);
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			int n = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < n; i++) Frame(dt);
		}

		public static bool RunUntil(Func<bool> cond, float maxSeconds, float dt = 0.02f)
		{
			double t = 0;
			while (true)
			{
				if (cond()) return true;
				if (t >= maxSeconds - 1e-6) return false;
				Frame(dt);
				t += dt;
			}
		}

		public static void Reset(string saveDir = null)
		{
			foreach (var b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken && b.m_GameObject.activeInHierarchy) Send(b, "OnApplicationQuit");
			foreach (var go in s_Objects.ToArray())
				if (!go.m_Destroyed && (object)go.transform.m_Parent == null) DestroyNow(go);
			foreach (var go in s_Objects.ToArray()) MarkDestroyed(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingDestroy.Clear();
			s_PendingLoads.Clear();
			CurrentLevel = null;
			LevelsLoaded.Clear();
			s_Time = 0;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			s_Suspend = 0;
			s_BuildingAsset = false;
			s_InFrame = false;
			Log.Clear();
			ResetInput();
			PlayerPrefs.SetFolder(saveDir); // null: env GAME_SAVE_DIR, else ./save
		}
	}
}
