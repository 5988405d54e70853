/*
 * Times a block used in a using statement: construction logs an opening line with the calling
 * method, its arguments and a timestamp, then raises the shared indent, and disposal logs a
 * closing line with elapsed milliseconds and ticks and lowers it. Both steps run under
 * LoggerEx.Lock, and nothing is recorded when LoggerEx.Enable is false at construction.
 */
using System;
using System.Reflection;
using System.Text;
using System.Diagnostics;

namespace App
{
    /// <summary>
    /// メソッド内の実行時間と実行条件を記録します
    ///     using (new Tracer()) {  ... }
    /// </summary>
    public class Tracer : IDisposable
    {
        /// <summary>
        /// Stays null when logging was off at construction, which tells Dispose to write nothing.
        /// </summary>
        private Stopwatch stopwatch;
        /// <summary>
        /// Kept so the closing line goes to the same logger as the opening line.
        /// </summary>
        private LoggerEx logger;
        /// <summary>
        /// 引数付きのメソッド追跡開始
        /// </summary>
        public Tracer(params object[] arguments)
        {
            lock (LoggerEx.Lock)
            {
                if (LoggerEx.Enable)
                {
                    this.begin("", null, arguments);
                }
            }
        }
        /// <summary>
        /// 引数付きのメソッド追跡開始
        /// </summary>
        public Tracer(string comment = "", LoggerEx logger = null, params object[] arguments)
        {
            lock (LoggerEx.Lock)
            {
                if (LoggerEx.Enable)
                {
                    this.begin(comment, logger, arguments);
                }
            }
        }
        public void Dispose()
        {
            lock (LoggerEx.Lock)
            {
                // Closes only what begin opened, whether or not logging was turned on or off since.
                if (stopwatch != null)
                {
                    stopwatch.Stop();
                    // Undoes the increment in begin, so indentation stays balanced across nested
                    // tracers.
                    LoggerEx.Indent--;
                    var s = new StringBuilder();
                    s.Append($"}} => {stopwatch.ElapsedMilliseconds} ms, {stopwatch.ElapsedTicks} ticks");
                    this.logger.info(s.ToString(), null);
                }
            }
        }

        private void begin(string comment, LoggerEx logger, params object[] arguments)
        {
            this.logger = logger;
            // With no logger passed, the shared LoggerEx.Instance is used.
            if (this.logger == null)
            {
                this.logger = LoggerEx.Instance;
            }
            var methodInfo = DebugEx.GetMethodInfo(3, arguments);
            var s = new StringBuilder();
            s.Append(methodInfo)
                .Append(" { => ")
                .AppendFormat("{0:yyyy-MM-dd HH:mm:ss.ffffff}", DateTime.Now);
            if (!string.IsNullOrEmpty(comment))
            {
                s.Append(" : ").Append(comment);
            }
            this.logger.info(s.ToString(), null);
            LoggerEx.Indent++;
            // Started only after the opening line is written, so that write is not counted in the
            // measured time.
            this.stopwatch = new Stopwatch();
            this.stopwatch.Start();
        }
    }
}
