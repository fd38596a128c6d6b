// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: no platform is signed in; every request calls back false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public string userName => "";
			public bool authenticated => false;
			/// <summary>
			/// The callback always gets false; in Unity it reports the platform's real sign-in
			/// result.
			/// </summary>
			public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
		}

		static readonly LocalUser s_LocalUser = new LocalUser();

		public static ILocalUser localUser => s_LocalUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
		public static void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
		public static void ShowAchievementsUI() { }
		public static void ShowLeaderboardUI() { }
	}
}
