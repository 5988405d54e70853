/*
 * Reads the call stack to name the method, class, arguments or file and line of a chosen frame,
 * where depth counts frames up from the helper itself: frame 0 is the helper and 1 is its direct
 * caller. Each helper builds its own StackTrace, so a depth is counted afresh on every call. A
 * frame that cannot be read leaves "Unknown" in place of the names.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace App {

    public static class DebugEx {

        /// <summary>
        /// Passes 2 because the property getter adds a frame between GetMethodName and the code
        /// that reads the property.
        /// </summary>
        public static string CurrMethodName => GetMethodName(2);

        public static string GetMethodName (int depth = 1) {
            string methodName = "Unknown";

            StackTrace stackTrace = new StackTrace();
            var stackFrame = stackTrace.GetFrame(depth);

            if (stackFrame != null) {
                var methodBase = stackFrame.GetMethod();

                if (methodBase != null) {
                    methodName = methodBase.Name;
                }
            }
            return methodName;
        }

        public static string GetClassMethodName (int depth) {
            string className = "Unknown";
            string methodName = "Unknown";

            StackTrace stackTrace = new StackTrace();
            var stackFrame = stackTrace.GetFrame(depth);

            if (stackFrame != null) {
                var methodBase = stackFrame.GetMethod();

                if (methodBase != null) {
                    className = methodBase.DeclaringType.Name;
                    methodName = methodBase.Name;
                }
            }
            return className + "." + methodName;
        }

        public static string GetMethodInfo (int depth, params object[] arguments) {
            string className = "Unknown";
            string methodName = "Unknown";
            StringBuilder args = new StringBuilder();

            StackTrace stackTrace = new StackTrace();
            var stackFrame = stackTrace.GetFrame(depth);

            if (stackFrame != null) {
                var methodBase = stackFrame.GetMethod();

                if (methodBase != null) {
                    className = methodBase.DeclaringType.Name;
                    methodName = methodBase.Name;

                    // Arguments are joined by their ToString with a space on each side, so ("a",
                    // 1) gives "Cls.M ( a, 1 )" and no arguments give "Cls.M ()".
                    if (arguments.Length > 0) {
                        args.Append(" ").Append(arguments[0]);
                        for (int i = 1; i < arguments.Length; i++) {
                            args.Append(", ").Append(arguments[i]);
                        }
                        args.Append(" ");
                    }
                }
            }
            return string.Format("{0}.{1} ({2})", className, methodName, args);
        }

        public static object GetTrace (int depth, object message) {
            string typeName = "Unknown";
            string methodName = "Unknown";
            string fileName = "Unknown";

            int lineNumber = 0;

            // The true argument captures file and line data; without it GetFileName returns null
            // and GetFileLineNumber returns 0.
            StackTrace stackTrace = new StackTrace(true);
            var stackFrame = stackTrace.GetFrame(depth);

            if (stackFrame != null) {
                var methodBase = stackFrame.GetMethod();
                if (methodBase != null) {
                    methodName = methodBase.Name;

                    // The recursive call adds one GetTrace frame of its own, so depth + 2 there
                    // reaches the frame one above the current one in this call's stack.
                    if (methodName.StartsWith("Invoke"))
                        return GetTrace(depth + 2, message);

                    typeName = methodBase.DeclaringType.Name;
                    fileName = stackFrame.GetFileName();
                    lineNumber = stackFrame.GetFileLineNumber();
                }
            }
            // Six fractional digits give microseconds, in local time.
            var date = string.Format("{0:yyyy-MM-dd HH:mm:ss.ffffff}", DateTime.Now);

            return new { date, message, typeName, methodName, fileName, lineNumber };
        }
    }
}
