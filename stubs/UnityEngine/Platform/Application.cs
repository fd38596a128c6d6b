// Stand-in for UnityEngine.Application, SystemLanguage, Screen, SleepTimeout, SystemInfo, Handheld and WWW: fixed device answers, levels through Host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
		English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19,
		Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28,
		Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37,
		Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	public static class Application
	{
		static readonly Dictionary<LogType, StackTraceLogType> s_StackTrace = new Dictionary<LogType, StackTraceLogType>();

		/// <summary>
		/// isPlaying, version and systemLanguage are fixed values here, whereas Unity reports the
		/// running player's state and the device's language.
		/// </summary>
		public static bool isPlaying => true;
		public static string version => "1.0";
		/// <summary>Korean: the game's price table is filled only for it.</summary>
		public static SystemLanguage systemLanguage => SystemLanguage.Korean;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static AsyncOperation LoadLevelAsync(string name) => Host.LoadLevelAsync(name);

		/// <summary>
		/// This only sets Host.QuitRequested and the program keeps running, unlike Unity's Quit,
		/// which closes the player.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; }

		public static void OpenURL(string url) { Host.WriteLog("OpenURL: " + url); }

		public static StackTraceLogType GetStackTraceLogType(LogType logType)
			=> s_StackTrace.TryGetValue(logType, out StackTraceLogType t) ? t : StackTraceLogType.ScriptOnly;
		public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { s_StackTrace[logType] = stackTraceType; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280x720, unlike Unity, which reports the current screen or window
		/// size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string deviceModel => "Host";
	}

	public static class Handheld
	{
		public static void Vibrate() { Host.VibrateCount++; }
	}

	public class WWW
	{
		const string Forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";

		/// <summary>Form encoding as Unity's: space becomes '+'; control, non-ASCII and reserved bytes become %xx (UTF-8, lower-case hex).</summary>
		public static string EscapeURL(string s)
		{
			if (s == null) return null;
			var sb = new System.Text.StringBuilder();
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(s))
			{
				char c = (char)b;
				if (c == ' ') sb.Append('+');
				else if (b < 32 || b > 126 || Forbidden.IndexOf(c) >= 0) sb.Append('%').Append(((int)b).ToString("x2"));
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public static partial class Host
	{
		/// <summary>How many times Handheld.Vibrate was called since the last Reset.</summary>
		public static int VibrateCount;
	}
}
