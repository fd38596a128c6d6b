// Stand-in for UnityEngine's Animator and AnimatorStateInfo: parameters are stored and the played state is recorded; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => name == state;
	}

	public class Animator : Behaviour
	{
		// The controller asset is missing: a played state lasts Host.AnimatorStateSeconds of game time, then the animator
		// is back in its locomotion state, "X" while a bool parameter "IsX" is true (IsRun -> "Run"), otherwise "Idle".
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		internal string played;
		float playedAt;

		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer, float normalizedTime) { played = stateName; playedAt = Time.time; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			float d = Host.AnimatorStateSeconds;
			if (played != null && Time.time - playedAt < d) return new AnimatorStateInfo { state = played };
			string s = "Idle";
			foreach (var kv in values)
				if (kv.Key.StartsWith("Is") && kv.Value is bool b && b) { s = kv.Key.Substring(2); break; }
			return new AnimatorStateInfo { state = s };
		}

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
	}

	public static partial class Host
	{
		public static float AnimatorStateSeconds = 1f;
		public static string LastPlayedState(Animator a) => a.played;   // the last state Play/CrossFade was told, or null
	}
}
