// Stand-in for UnityEngine.MonoBehaviour (coroutines, Invoke), the yield instructions, AsyncOperation and Time (the host's clock).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_Live, m_Dying;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			for (var t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
					var ps = m.GetParameters();
					if (ps.Length > 1 || (ps.Length == 0 && value != null)) continue;
					IEnumerator e;
					try { e = (IEnumerator)m.Invoke(this, ps.Length == 0 ? null : new[] { value }); }
					catch (Exception ex) { Host.LogException(ex, GetType().Name + "." + methodName); return null; }
					return Host.StartCoroutine(this, e, methodName);
				}
			Host.WriteLog("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void StopCoroutine(IEnumerator routine) { if (routine != null) Host.StopCoroutines(this, c => ReferenceEquals(c.m_Root, routine)); }
		public void StopCoroutine(Coroutine routine) { if ((object)routine != null) Host.StopCoroutines(this, c => ReferenceEquals(c, routine)); }
		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, c => c.m_Name == methodName); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_Name;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done, m_EndOfFrame;
		internal int m_ResumeFrame;
		internal double m_ResumeTime;
		internal object m_WaitFor;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Reads Host.s_Time and narrows it from double to float on every access; Unity's Time.time
		/// is instead the engine's time at the start of the current frame.
		/// </summary>
		public static float time { get { return (float)Host.s_Time; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}
}
