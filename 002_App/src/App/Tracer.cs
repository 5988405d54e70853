/*
 * Times a scoped block and logs it as an indented pair of lines. Construction takes LoggerEx.Lock
 * and, only while LoggerEx.Enable is set, logs the calling method with its arguments, a timestamp
 * and an optional comment, raises LoggerEx.Indent and starts a stopwatch. Dispose, under the same
 * lock, lowers the indent and logs the elapsed milliseconds and ticks. Disposing at the end of the
 * timed scope, for example through a using statement, pairs each opening line with its closing
 * line.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace App
{
    /// <summary>
    /// １７：　事件的定时器统计
    /// </summary>
    public class Tracer : IDisposable
    {
        Stopwatch stopwatch;
        LoggerEx logger;
        /// <summary>
        /// Same as the other constructor with no comment and the default logger.
        /// </summary>
        public Tracer(params object[] arguments)
        {
            lock (LoggerEx.Lock)
            {
                if (LoggerEx.Enable)
                    begin("", null, arguments);
            }
        }
        public Tracer(string comment = "", LoggerEx logger = null, params object[] arguments)
        {
            lock (LoggerEx.Lock)
            {
                if (LoggerEx.Enable)
                    begin(comment, logger, arguments);
            }
        }


        /// <summary>
        /// Closes only what begin opened, whether or not Enable changed in between.
        /// </summary>
        public void Dispose()
        {
            lock (LoggerEx.Lock)
            {
                // A null stopwatch means begin never ran because logging was disabled at
                // construction, so nothing is logged or unindented.
                if (stopwatch != null)
                {
                    stopwatch.Stop();
                    // Undoes begin's increment before logging, so the closing line lines up with
                    // the opening one.
                    LoggerEx.Indent--;
                    var sb = new StringBuilder();
                    sb.Append($"}} => {stopwatch.ElapsedMilliseconds} ms, {stopwatch.ElapsedTicks} ticks");
                    logger.info(sb.ToString(), null);
                }
            }
        }

        private void begin(string comment, LoggerEx logger, params object[] arguments)
        {
            // Without a logger argument, the shared LoggerEx.Instance writes both lines.
            this.logger = logger;
            if (this.logger == null)
                this.logger = LoggerEx.Instance;
            DateTime DT = DateTime.Now;
            var sb = new StringBuilder();
            sb.Append(DebugEx.GetMethodInfo(3, arguments))
                .Append(" { => ")
                .AppendFormat("{0:yyyy-MM-dd HH:mm:ss.ffffff}", DateTime.Now);
            if (!string.IsNullOrEmpty(comment))
                sb.Append(" : ").Append(comment);
            this.logger.info(sb.ToString(), null);
            // Lines logged inside the timed scope appear one level deeper until Dispose.
            LoggerEx.Indent++;
            stopwatch = new Stopwatch();
            stopwatch.Start();
        }

    }
}
