using System;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace App {
	/// <summary>
	/// A logger whose four channels are replaceable delegates on a lazily created singleton. The
	/// static Info, Warning, Error and Trace methods route through these delegates.
	/// </summary>
	public class LoggerEx {

		public enum LogType { Info, Warning, Error, Trace, }

		//下面这段象这样调用：LoggerEx.Enable=false;
		public static bool Enable { get; set; } = true;
		/// <summary>
		/// This is replaceable so that file output can go elsewhere. It is evaluated on every
		/// write, so the daily file name rolls over at midnight.
		/// </summary>
		public static Func<string> GetFilePathName = GetDefaultFilePathName;

		/// <returns>string.Format("./logs/log-{0:yyyy-MM-dd}.log", DateTime.Now);</returns>
		public static string GetDefaultFilePathName()
		{
			return string.Format("./logs/log-{0:yyyy-MM-dd}.log", DateTime.Now);
		}

		//getters---
		public static LoggerEx Instance {
			get	{
				// The check is not locked, so two threads racing on first use could each create an
				// instance.
				if(_instance == null) {
					_instance = new LoggerEx();
				}
				return _instance;
			}
		}
		/// <summary>
		/// By default all four channels go to WriteToSystemEvent, the debug output. Assign the
		/// Console or File variants to these fields to send output there.
		/// </summary>
		public Action<object, object> info = (message, context) => {
			InfoToSystemEvent(message, context);
		};

		public Action<object, object> warning = (message, context) => {
			WarningToSystemEvent(message, context);
		};

		public Action<object, object> error = (message, context) => {
			ErrorToSystemEvent(message, context);
		};

		public Action<object, object> trace = (message, context) => {
			TraceToSystemEvent(message, context);
		};

		//静态接口--
		public static void Info(object message, object context = null, int ignoreCallStackTraceDepth = 3)
		{
			// The default depth of 3 resolves to the caller of Info, counting frames from inside
			// GetTrace, ToString and this method.
			Instance.info(ToString(message, ignoreCallStackTraceDepth), context);
		}
		public static void Warning(object message, object context = null, int ignoreCallStackTraceDepth = 3)
		{
			Instance.warning(ToString(message, ignoreCallStackTraceDepth), context);
		}
		public static void Error(object message, object context = null, int ignoreCallStackTraceDepth = 3)
		{
			Instance.error(ToString(message, ignoreCallStackTraceDepth), context);
		}
		public static void Trace(object message = null, object context = null, int depth = 3)
		{
			// Trace calls GetTrace directly, so there is one fewer frame than in the ToString
			// path, and depth is decremented by one to point at the same caller.
			Instance.trace(DebugEx.GetTrace(depth - 1, message), context);
		}

		public static void InfoToSystemEvent(object message, object context = null)
		{
			WriteToSystemEvent(LogType.Info, message);
		}
		public static void WarningToSystemEvent(object message, object context = null)
		{
			WriteToSystemEvent(LogType.Warning, message);
		}
		public static void ErrorToSystemEvent(object message, object context = null)
		{
			WriteToSystemEvent(LogType.Error, message);
		}
		public static void TraceToSystemEvent(object message, object context = null)
		{
			WriteToSystemEvent(LogType.Trace, message);
		}

		public static void InfoToConsole(object message, object context = null)
		{
			WriteToConsole(LogType.Info, message);
		}
		public static void WarningToConsole(object message, object context = null)
		{
			WriteToConsole(LogType.Warning, message);
		}
		public static void ErrorToConsole(object message, object context = null)
		{
			WriteToConsole(LogType.Error, message);
		}
		public static void TraceToConsole(object message, object context = null)
		{
			WriteToConsole(LogType.Trace, message);
		}

		public static void InfoToFile(object message, object context = null)
		{
			WriteToFile(GetFilePathName(), LogType.Info, message);
		}
		public static void WarningToFile(object message, object context = null)
		{
			WriteToFile(GetFilePathName(), LogType.Warning, message);
		}
		public static void ErrorToFile(object message, object context = null)
		{
			WriteToFile(GetFilePathName(), LogType.Error, message);
		}
		public static void TraceToFile(object message, object context = null)
		{
			WriteToFile(GetFilePathName(), LogType.Trace, message);
		}

		//-----
		internal static int Indent;
		private static LoggerEx _instance;
		internal static object Lock=new object();

		//--------------
		private static void WriteToSystemEvent(LogType logType, object message)
		{
			lock(Lock) {
				if(!Enable)
				{
					return;
				}
				Debug.WriteLine($"{logType} > {IndentedMessage(message)}");
			}
		}

		private static void WriteToConsole(LogType logType, object message)
		{
			lock(Lock) {
				if(Enable) {
					// Indent is a shared static and is not changed here, so nesting depends on
					// callers adjusting it.
					Console.WriteLine(logType + " > " + IndentedMessage(message));
				}
			}
		}

		private static void WriteToFile(string pathName, LogType logyType, object context)
		{
			lock(Lock) {
				// A blank path from a replaced GetFilePathName turns off file output instead of
				// throwing.
				if(Enable && !string.IsNullOrWhiteSpace(pathName)) {
					// The LogType and the message are written together as one line.
					var s = new { logyType, context }.membersToString();
					if(!System.IO.File.Exists(pathName))
					{
						// The folder is created only when the file is missing, so the first write
						// of each day creates ./logs if needed; a bare file name lies in the current
						// folder.
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(pathName)));
						System.IO.File.WriteAllText(pathName, s+"\r\n", System.Text.Encoding.UTF8);
					}
					else
					{
						System.IO.File.AppendAllText(pathName, s+"\r\n", System.Text.Encoding.UTF8);
					}
				}
			}
		}

		protected static string IndentedMessage(object message)
		{
			var sb = new System.Text.StringBuilder();
			for(int i = 0; i < Indent; i++) {
				sb.Append("  ");
			}
			sb.Append(message);
			return sb.ToString();
		}

		protected static string ToString(object value, int depth=2)
		{
			// When logging is disabled, the stack walk is skipped and an empty string is returned.
			if(Enable) {
				// Depth counts from inside GetTrace. The dynamic reads below rely on the
				// anonymous object's member names staying as they are.
				dynamic caller = DebugEx.GetTrace(depth, "");
				string className = caller.className;
				string methodName = caller.methodName;
				int lineNumber = caller.lineNumber;
				return $"{value} [{className}.{methodName}.{lineNumber}]";
			}
			else return string.Empty;
		}

	}

}
