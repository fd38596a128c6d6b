// Stand-in for the engine's input and physics event source: the host-facing part of Host that scripts touches, keys, casts and contact messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		/// <summary>Answers Physics.Raycast (any overload); null or a returned null = nothing hit.</summary>
		public static Func<Ray, Collider> RayHit;
		/// <summary>Answers Physics.BoxCast with (center, direction).</summary>
		public static Func<Vector3, Vector3, Collider> BoxCastHit;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		internal static Collider s_TapCollider;
		static bool s_TapTouch;
		static readonly Vector2 s_ScreenCenter = new Vector2(640f, 360f);

		/// <summary>GetKeyDown and GetKey are true during the next frame only.</summary>
		public static void PressKey(KeyCode k) { Input.s_Down.Add(k); }

		/// <summary>One persistent touch (finger 0); a Began touch turns Stationary after a frame.</summary>
		public static void SetTouch(Vector2 pos, TouchPhase phase = TouchPhase.Began)
		{
			Input.s_Touches.Clear();
			s_TapTouch = false;
			Input.s_Touches.Add(new Touch { position = pos, phase = phase });
			Input.s_MousePosition = pos;
		}

		public static void ClearTouches() { Input.s_Touches.Clear(); s_TapTouch = false; }

		/// <summary>GetMouseButtonDown(0) (and GetMouseButton(0)) true during the next frame, mousePosition = pos.</summary>
		public static void MouseDown(Vector2 pos)
		{
			Input.s_MouseDown[0] = true;
			Input.s_MousePosition = pos;
		}

		/// <summary>
		/// During the next frame: a Began touch (index 0) and a mouse-button-down at the screen centre, and every
		/// screen-ray Physics.Raycast (the Ray overloads) hits target's collider (its own, else the first in its children).
		/// </summary>
		public static void Tap(GameObject target)
		{
			Collider c = target.GetComponent<Collider>();
			if (c == null)
				foreach (Collider cc in target.GetComponentsInChildren<Collider>(true)) { c = cc; break; }
			s_TapCollider = c;
			if (s_TapTouch) Input.s_Touches.RemoveAt(0);
			Input.s_Touches.Insert(0, new Touch { position = s_ScreenCenter, phase = TouchPhase.Began });
			s_TapTouch = true;
			MouseDown(s_ScreenCenter);
		}

		/// <summary>OnTriggerEnter(other) / OnTriggerExit(other) on every MonoBehaviour of self.</summary>
		public static void Trigger(GameObject self, Collider other, bool enter = true)
			=> SendContact(self, other, enter ? "OnTriggerEnter" : "OnTriggerExit", other);

		/// <summary>OnCollisionEnter(Collision) / OnCollisionExit(Collision) on every MonoBehaviour of self.</summary>
		public static void Collide(GameObject self, Collider other, bool enter = true)
			=> SendContact(self, other, enter ? "OnCollisionEnter" : "OnCollisionExit", new Collision(other));

		// Unity delivers contact messages to disabled scripts too, but not on inactive objects nor from disabled colliders.
		static void SendContact(GameObject self, Collider other, string message, object arg)
		{
			if (self == null || !self.activeInHierarchy || !Physics.Hittable(other)) return;
			foreach (MonoBehaviour mb in self.GetComponents<MonoBehaviour>())
			{
				if (mb == null) continue;
				MethodInfo m = FindMessage(mb.GetType(), message, arg.GetType());
				if (m == null) continue;
				try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
				catch (Exception e) { LogException(e, mb.GetType().Name + "." + message); }
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo FindMessage(Type type, string name, Type argType)
		{
			if (s_Messages.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && p[0].ParameterType.IsAssignableFrom(argType)) { found = m; break; }
					if (p.Length == 0 && found == null) found = m;
				}
			s_Messages[(type, name)] = found;
			return found;
		}

		static partial void ResetInput()
		{
			ClearTouches();
			Input.s_Held.Clear(); Input.s_Down.Clear(); Input.s_Up.Clear();
			Array.Clear(Input.s_MouseDown, 0, 3); Array.Clear(Input.s_MouseUp, 0, 3); Array.Clear(Input.s_MouseHeld, 0, 3);
			Input.s_MousePosition = Vector3.zero;
			RayHit = null; BoxCastHit = null; s_TapCollider = null;
			QuitRequested = false;
			Rigidbody.ForgetAll();
			Random.InitState(0x1234567);
			VibrateCount = 0;
		}

		static partial void EndFrameInput()
		{
			Input.s_Down.Clear(); Input.s_Up.Clear();
			Array.Clear(Input.s_MouseDown, 0, 3); Array.Clear(Input.s_MouseUp, 0, 3);
			if (s_TapTouch) { Input.s_Touches.RemoveAt(0); s_TapTouch = false; }
			s_TapCollider = null;
			for (int i = 0; i < Input.s_Touches.Count; i++)
				if (Input.s_Touches[i].phase == TouchPhase.Began)
				{
					Touch t = Input.s_Touches[i];
					t.phase = TouchPhase.Stationary;
					Input.s_Touches[i] = t;
				}
			Rigidbody.SettleAll();
		}
	}
}
