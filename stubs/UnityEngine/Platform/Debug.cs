// Stand-in for UnityEngine.Debug, LogType and StackTraceLogType: log lines go to Host.WriteLog.
using System;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public enum StackTraceLogType { None = 0, ScriptOnly = 1, Full = 2 }

	public static class Debug
	{
		/// <summary>
		/// Each call writes one "Level: text" line to Host.WriteLog, with the context's name
		/// appended, instead of going to Unity's console.
		/// </summary>
		static void Write(string level, object message, Object context)
		{
			string text = message == null ? "Null" : message.ToString();
			if (!ReferenceEquals(context, null)) text += " (" + context.name + ")";
			Host.WriteLog(level + ": " + text);
		}

		public static void Log(object message) => Write("Log", message, null);
		public static void Log(object message, Object context) => Write("Log", message, context);
		public static void LogWarning(object message) => Write("Warning", message, null);
		public static void LogWarning(object message, Object context) => Write("Warning", message, context);
		public static void LogError(object message) => Write("Error", message, null);
		public static void LogError(object message, Object context) => Write("Error", message, context);
		public static void LogException(Exception exception) => Host.LogException(exception, "Debug.LogException");
		public static void LogException(Exception exception, Object context)
			=> Host.LogException(exception, ReferenceEquals(context, null) ? "Debug.LogException" : context.name);

		/// <summary>Editor gizmo; nothing to draw here.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
