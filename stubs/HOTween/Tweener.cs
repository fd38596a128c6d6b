// Stand-in for HOTween's Tweener: moves the named properties or fields of its target from their values at
// its first update to the given ones (relative adds) over `duration` of game time, then calls OnComplete.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// Unlike HOTween's Tweener, this one has no control members such as pause, restart or kill,
	/// and no delay or loops. It plays once, from its first update until it completes or its target
	/// is destroyed.
	/// </summary>
	public class Tweener
	{
		class PropTween
		{
			public MemberInfo member;
			public Type type;
			public object start, end;
			public bool relative;
			public Vector3 startEuler, endEuler;    // Quaternion given as Euler angles
		}

		object target;
		float duration, elapsed;
		EaseType ease;
		TweenDelegate.TweenCallback onComplete;
		List<TweenParms.PropData> propData;
		List<PropTween> props;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			ease = parms.easeType;
			onComplete = parms.onComplete;
			propData = parms.props;
		}

		bool TargetGone { get { return target == null || (target is UnityEngine.Object && (UnityEngine.Object)target == null); } }

		// Returns false once the tween is over (completed, or its target destroyed).
		internal bool Advance(float dt)
		{
			if (TargetGone) return false;
			if (props == null) Startup();
			elapsed += dt;
			bool done = elapsed >= duration;
			float e = done ? 1f : Ease(ease, elapsed / duration);
			foreach (PropTween p in props) SetValue(p.member, Value(p, e, done));
			if (done && onComplete != null) onComplete();
			return !done;
		}

		void Startup()
		{
			props = new List<PropTween>();
			foreach (TweenParms.PropData d in propData)
			{
				Type t = target.GetType();
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				MemberInfo m = (MemberInfo)t.GetProperty(d.name, flags) ?? t.GetField(d.name, flags);
				if (m == null) { Debug.LogWarning("HOTween: " + t.Name + " has no property or field " + d.name); continue; }
				PropTween p = new PropTween { member = m, relative = d.isRelative, end = d.endValue };
				p.type = m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
				p.start = GetValue(m);
				if (p.type == typeof(Quaternion) && d.endValue is Vector3)
				{
					p.startEuler = ((Quaternion)p.start).eulerAngles;
					Vector3 to = (Vector3)d.endValue;
					p.endEuler = d.isRelative ? p.startEuler + to : p.startEuler + new Vector3(
						Mathf.DeltaAngle(p.startEuler.x, to.x), Mathf.DeltaAngle(p.startEuler.y, to.y), Mathf.DeltaAngle(p.startEuler.z, to.z));
				}
				props.Add(p);
			}
		}

		object Value(PropTween p, float e, bool done)
		{
			if (p.type == typeof(Quaternion))
			{
				if (p.end is Vector3) return Quaternion.Euler(p.startEuler + (p.endEuler - p.startEuler) * e);
				Quaternion q0 = (Quaternion)p.start, q1 = (Quaternion)p.end;
				if (p.relative) q1 = q0 * q1;
				return done ? q1 : Quaternion.Slerp(q0, q1, e);
			}
			if (p.type == typeof(string))
			{
				string s0 = (string)p.start ?? "", s1 = Convert.ToString(p.end) ?? "";
				int n = done ? s1.Length : Mathf.Clamp(Mathf.RoundToInt(s1.Length * e), 0, s1.Length);
				if (p.relative) return s0 + s1.Substring(0, n);
				return done ? s1 : s1.Substring(0, n) + (n < s0.Length ? s0.Substring(n) : "");
			}
			if (p.type == typeof(Vector3))
			{
				Vector3 a = (Vector3)p.start, b = (Vector3)p.end;
				if (p.relative) b = a + b;
				return a + (b - a) * e;
			}
			if (p.type == typeof(Color))
			{
				Color a = (Color)p.start, b = (Color)p.end;
				if (p.relative) b = a + b;
				return a + (b - a) * e;
			}
			if (p.type == typeof(int))
			{
				float a = (int)p.start, b = Convert.ToSingle(p.end);
				if (p.relative) b = a + b;
				return (int)Math.Round(a + (b - a) * e);
			}
			{
				float a = Convert.ToSingle(p.start), b = Convert.ToSingle(p.end);
				if (p.relative) b = a + b;
				return a + (b - a) * e;
			}
		}

		object GetValue(MemberInfo m)
		{
			return m is PropertyInfo ? ((PropertyInfo)m).GetValue(target, null) : ((FieldInfo)m).GetValue(target);
		}

		void SetValue(MemberInfo m, object v)
		{
			if (m is PropertyInfo) ((PropertyInfo)m).SetValue(target, v, null);
			else ((FieldInfo)m).SetValue(target, v);
		}

		/// <summary>
		/// Only the eases that this stub's EaseType declares get a curve, and every other value
		/// runs linearly; HOTween offers many more eases.
		/// </summary>
		static float Ease(EaseType type, float t)
		{
			switch (type)
			{
				case EaseType.EaseInOutQuad: return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
				case EaseType.EaseOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
				case EaseType.EaseOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
				case EaseType.EaseInOutBack:
					{
						float s = 1.70158f * 1.525f;
						t *= 2f;
						if (t < 1f) return 0.5f * (t * t * ((s + 1f) * t - s));
						t -= 2f;
						return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
					}
				default: return t;
			}
		}
	}
}
