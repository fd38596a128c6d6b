// Stand-in for Unity Ads (UnityEngine.Advertisements): every ad is ready, and Show answers at once
// with ShowResult.Finished, as a fully watched ad would (or with Answer, where a host sets it).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId) { }

		public static bool IsReady(string placementId) { return true; }

		/// <summary>How the next ads end (a host or test may set Skipped or Failed).</summary>
		public static ShowResult Answer = ShowResult.Finished;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(Answer);
		}
	}
}
