/*
 * Looks up a method on the current call stack by frame depth and returns its name, its class and
 * name, a formatted call with arguments, or a trace record with time, file and line.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace App {

	public static class DebugEx
	{
		/// <summary>
		/// Depth 2 skips GetMethodName's own frame and this getter, so the result names the method
		/// that read the property.
		/// </summary>
		public static string CurrMethodName => GetMethodName(2);

		/// <summary>
		/// <see cref="GetMethodName(int)"/> with depth = 1
		/// </summary>
		public static string GetMethodName(int depth = 1) {

			string name = "Unknown";

			// Frame 0 is this method and frame 1 is its caller; a depth beyond the stack gives a
			// null frame, and the result stays "Unknown".
			StackFrame frame = new StackTrace().GetFrame(depth);
			if (frame != null) {
				var method = frame.GetMethod();
				if (method != null) {
					name = method.Name;
				}
			}
			return name;
		}

		public static string GetClassMethodName(int depth)
		{
			string className="Unknown";
			string methodName="Unknown";

			StackFrame frame = new StackTrace().GetFrame(depth);
			if(frame!=null) {
				var method = frame.GetMethod();
				if(method!=null) {
					className = method.DeclaringType.Name;
					methodName = method.Name;
				}
			}
			return className+"."+methodName;
		}

		public static string GetMethodInfo(int depth, params object[] arguments)
		{
			string className = "Unknown";
			string methodName="Unknown";

			StringBuilder sb = new StringBuilder();
			StackFrame frame = new StackTrace().GetFrame(depth);
			if(frame != null) {
				var method = frame.GetMethod();
				if(method != null) {
					className = method.DeclaringType.Name;
					methodName = method.Name;
					// With arguments (1, "a") the result is "Class.Method ( 1, a )"; with no
					// arguments it is "Class.Method ()".
					if(arguments.Length > 0) {
						sb.Append(" ").Append(arguments[0]);
						for(int i = 1; i < arguments.Length; i++) {
							sb.Append(", ").Append(arguments[i]);
						}
						sb.Append(" ");
					}
				}
			}
			return $"{className}.{methodName} ({sb})";
		}

		public static object GetTrace(int depth, object message)
		{
			string className = "Unknown";
			string methodName = "Unknown";
			string fileName = "Unknown";
			int lineNumber = 0;

			// Passing true captures file and line data; without debug symbols the file is null and
			// the line is 0.
			StackFrame frame = new StackTrace(true).GetFrame(depth);
			if (frame != null)
			{
				var method = frame.GetMethod();
				if (method != null)
				{
					methodName = method.Name;
					// The recursive call adds its own frame, so depth+2 lands on the frame above
					// the one named Invoke and skips it.
					if(methodName.StartsWith("Invoke"))
					{
						return DebugEx.GetTrace(depth+2, message);
					}
					className = method.DeclaringType.Name;
					fileName = frame.GetFileName();
					lineNumber = frame.GetFileLineNumber();
				}
			}
			return new {
				date = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.ffffff}",
				message,
				className,
				methodName,
				fileName,
				lineNumber,
			};
		}
	}
}
