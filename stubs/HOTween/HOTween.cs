// Stand-in for HOTween's HOTween: To() starts a Tweener, driven on the game clock by a hidden
// DontDestroyOnLoad runner object "HOTween" (re-created when it has been destroyed, e.g. by Host.Reset).
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static HOTweenRunner runner;
		static readonly List<Tweener> tweens = new List<Tweener>();

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				tweens.Clear();
				GameObject go = new GameObject("HOTween");
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<HOTweenRunner>();
			}
			Tweener tw = new Tweener(target, duration, parms);
			tweens.Add(tw);
			return tw;
		}

		internal static void Update(float dt)
		{
			foreach (Tweener tw in tweens.ToArray())
			{
				bool running = false;
				try { running = tw.Advance(dt); }
				catch (System.Exception e) { Debug.LogError(e.ToString()); }
				if (!running) tweens.Remove(tw);
			}
		}
	}

	internal class HOTweenRunner : MonoBehaviour
	{
		void Update() { HOTween.Update(Time.deltaTime); }
	}
}
