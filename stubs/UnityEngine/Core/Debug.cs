// Stand-in for the Unity engine (core: Debug, ILogger, LogType): written from the program's callers.
// Messages go to the console (Log to stdout, warnings and errors to stderr) and to Application.logMessageReceived.
using System;
using System.Threading;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public partial interface ILogger
	{
		LogType filterLogType { get; set; }
	}

	internal sealed class UnityLogger : ILogger
	{
		public LogType filterLogType { get; set; } = LogType.Log;
	}

	public static partial class Debug
	{
		static readonly UnityLogger s_Logger = new UnityLogger();
		[ThreadStatic] static bool t_InHandler;

		public static ILogger unityLogger { get { return s_Logger; } }

		internal static void Write(LogType type, string message, string stackTrace)
		{
			// Exceptions always pass; the rest up to the filter (Error lets only errors through).
			if (type != LogType.Exception && type > s_Logger.filterLogType) return;
			if (type == LogType.Log) Console.Out.WriteLine(message);
			else if (type == LogType.Exception) Console.Error.WriteLine("[Exception] " + message + "\n" + stackTrace);
			else Console.Error.WriteLine("[" + type + "] " + message);
			if (t_InHandler) return;
			t_InHandler = true;
			try { Application.CallLogCallback(message, stackTrace, type); }
			finally { t_InHandler = false; }
		}


		static string Text(object message)
		{
			return message == null ? "null" : message.ToString();
		}

		public static void Log(object message) { Write(LogType.Log, Text(message), null); }
		public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }
		public static void LogError(object message) { Write(LogType.Error, Text(message), null); }
		public static void LogError(object message, Object context) { LogError(message); }

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, exception.StackTrace ?? "");
		}

		// Drawing in the scene view: nothing is drawn here.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
