using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A1 logging, through the part's own LoggerEx, Tracer and DebugEx.
    /// </summary>
    public class LoggingTests : WorkFolder
    {
        private readonly Action<object, object> info = LoggerEx.Instance.info, warning = LoggerEx.Instance.warning, error = LoggerEx.Instance.error, trace = LoggerEx.Instance.trace;
        private readonly List<string> lines = new List<string>();

        public override void Dispose()
        {
            LoggerEx.Enable = true;
            base.Dispose();
            LoggerEx.Instance.info = info;
            LoggerEx.Instance.warning = warning;
            LoggerEx.Instance.error = error;
            LoggerEx.Instance.trace = trace;
            LoggerEx.GetFilePathName = LoggerEx.GetDefaultFilePathName;
        }

        private class Capture : TraceListener
        {
            public readonly StringBuilder text = new StringBuilder();
            public override void Write(string message) { text.Append(message); }
            public override void WriteLine(string message) { text.AppendLine(message); }
        }

        // The default channels write to the debug output; the console and file channels write there,
        // each line tagged with the calling method.
        [Fact]
        public void ChannelsWriteLinesTaggedWithTheCaller()
        {
            var capture = new Capture();
            Trace.Listeners.Add(capture);
            try { LoggerEx.Info("to debug"); }
            finally { Trace.Listeners.Remove(capture); }
            Assert.Contains("Info > to debug [LoggingTests.ChannelsWriteLinesTaggedWithTheCaller", capture.text.ToString());

            TextWriter console = Console.Out;
            var written = new StringWriter();
            Console.SetOut(written);
            try
            {
                LoggerEx.Instance.warning = LoggerEx.WarningToConsole;
                LoggerEx.Warning("to console");
            }
            finally { Console.SetOut(console); }
            Assert.StartsWith("Warning > to console [LoggingTests.ChannelsWriteLinesTaggedWithTheCaller", written.ToString());

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "/log.txt");
            LoggerEx.GetFilePathName = () => file;
            LoggerEx.Instance.error = LoggerEx.ErrorToFile;
            LoggerEx.Error("파일 하나");
            LoggerEx.Error("파일 둘");
            string[] fileLines = File.ReadAllLines(file);
            Directory.Delete(Path.GetDirectoryName(file), true);
            Assert.Equal(2, fileLines.Length);
            Assert.Contains("\"Error\"", fileLines[1]);
            Assert.Contains("파일 둘 [LoggingTests.ChannelsWriteLinesTaggedWithTheCaller", fileLines[1]);
            LoggerEx.GetFilePathName = () => "bare.log";
            LoggerEx.Error("here"); // a bare file name lies in the current folder
            Assert.Single(File.ReadAllLines(Path.Combine(work, "bare.log")));
            LoggerEx.GetFilePathName = () => " ";
            LoggerEx.Error("nowhere"); // a blank path turns the file channel off
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private void M1() { M2(); }
        [MethodImpl(MethodImplOptions.NoInlining)] private void M2() { M3(); }
        [MethodImpl(MethodImplOptions.NoInlining)] private void M3() { LoggerEx.Trace("deep"); line = new StackFrame(0, true).GetFileLineNumber(); }
        private int line;

        // Trace names the method that called it, as Info does, with its file and line where symbols
        // are loaded (under Mono with MONO_ENV_OPTIONS=--debug).
        [Fact]
        public void TraceNamesItsCaller()
        {
            object traced = null;
            LoggerEx.Instance.trace = (message, context) => traced = message;
            M1();
            Assert.Contains("methodName = M3", traced.ToString());
            Assert.Contains("LoggingTests.cs, lineNumber = " + line + " }", traced.ToString());
        }

        // Tracer writes an opening line naming the traced method and a closing line with the time.
        [Fact]
        public void TracerWritesOpeningAndClosingLines()
        {
            LoggerEx.Instance.info = (message, context) => lines.Add(message.ToString());
            using (new Tracer("work", null, 7)) { }
            Assert.Equal(2, lines.Count);
            Assert.StartsWith("LoggingTests.TracerWritesOpeningAndClosingLines ( 7 ) { => ", lines[0]);
            Assert.EndsWith(" : work", lines[0]);
            Assert.StartsWith("} => ", lines[1]);
#if LAUNCHER
            int calls = 0;
            StopWatchEx.Benchmark(StopWatchEx.Type.Cpu, "bench", 3, 5, () => calls++);
            Assert.Equal(15, calls);
            Assert.Equal(6, lines.Count);
            Assert.StartsWith("bench : 정규화된 평균값 : ", lines[5]);
#endif

            // A tracer closes only what it opened, though logging was turned on or off meanwhile.
            LoggerEx.Enable = false;
            var quiet = new Tracer();
            LoggerEx.Enable = true;
            quiet.Dispose();
            var loud = new Tracer();
            LoggerEx.Enable = false;
            loud.Dispose();
            LoggerEx.Enable = true;
            LoggerEx.Instance.info = LoggerEx.InfoToConsole;
            TextWriter console = Console.Out;
            var written = new StringWriter();
            Console.SetOut(written);
            try { LoggerEx.Info("flush"); }
            finally { Console.SetOut(console); }
            Assert.StartsWith("Info > flush", written.ToString());
        }
    }
}
