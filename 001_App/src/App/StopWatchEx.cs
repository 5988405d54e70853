/*
 * Measures how long code takes, either as elapsed wall-clock time through Stopwatch or as
 * processor time used by the current process. Check keeps one static TimeWatch. The first call
 * creates and starts it, and each later call logs the time since the previous call and then
 * restarts it, so a series of calls times the spans between them. Benchmark picks a watch by the
 * Type value and forces garbage collection. It then runs the action iterations times per test, for
 * testCount tests, and logs each test's time.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace App
{
    public class StopWatchEx
    {
        public enum Type
        {
            Time,
            Cpu
        }

        private interface IStopWatch
        {
            TimeSpan elapsedTime { get; }
            long elapsedTicks { get; }
            void start();
            void stop();
            void reset();
        }

        public class TimeWatch : IStopWatch
        {
            public TimeSpan elapsedTime
            {
                get { return stopwatch.Elapsed; }
            }

            public long elapsedTicks
            {
                get { return stopwatch.ElapsedTicks; }
            }

            readonly private Stopwatch stopwatch = new Stopwatch();

            public TimeWatch()
            {
                if (Stopwatch.IsHighResolution == true)
                {
                    var process = Process.GetCurrentProcess();
                    // Bit 1 pins every thread of the whole process to the second logical
                    // processor (the first where there is only one), so all timer reads come from
                    // one core. Nothing here restores the affinity or the priorities set below.
                    process.ProcessorAffinity = new IntPtr(Environment.ProcessorCount > 1 ? 0x0002 : 0x0001);

                    // These priority changes apply only when the timer is high-resolution;
                    // otherwise the constructor just logs a warning and leaves scheduling
                    // untouched.
                    process.PriorityClass = ProcessPriorityClass.High;

                    Thread.CurrentThread.Priority = ThreadPriority.Highest;
                }
                else
                {
                    LoggerEx.Warning(Stopwatch.IsHighResolution);
                }
            }
            public void start()
            {
                stopwatch.Start();
            }
            public void stop()
            {
                stopwatch.Stop();
            }
            public void reset()
            {
                stopwatch.Reset();
            }
        }
        /// <summary>
        /// TotalProcessorTime covers the whole process, so work on other threads of this process is
        /// counted too, and time spent waiting is not.
        /// </summary>
        public class CpuWatch : IStopWatch
        {
            public TimeSpan elapsedTime
            {
                get
                {
                    // While running, the value is live and grows with each read; after stop it is
                    // fixed at endTime minus startTime, and after reset it is zero.
                    if (isRunning == true)
                    {
                        return Process.GetCurrentProcess().TotalProcessorTime - startTime;
                    }
                    else
                    {
                        return endTime - startTime;
                    }
                }
            }
            public long elapsedTicks
            {
                // Only TimeWatch gives ticks; Check always uses TimeWatch, so it never reaches
                // this.
                get { throw new NotSupportedException(); }
            }

            private TimeSpan startTime;
            private TimeSpan endTime;
            private bool isRunning;

            public void start()
            {
                isRunning = true;
                startTime = Process.GetCurrentProcess().TotalProcessorTime;
            }
            public void stop()
            {
                isRunning = false;
                endTime = Process.GetCurrentProcess().TotalProcessorTime;
            }
            public void reset()
            {
                startTime = new TimeSpan();
                endTime = new TimeSpan();
                isRunning = false;
            }
        }

        /// <summary>
        /// Shared by every Check call and never locked; the name given on the first call is only
        /// used to log the start.
        /// </summary>
        static TimeWatch Watch = null;
        public static TimeWatch Check(string name)
        {
            if (Watch == null)
            {
                Watch = new TimeWatch();
                Watch.start();

                LoggerEx.Info($"{name} : 속도 측정 시작");

                return Watch;
            }
            else
            {
                // With the #,##0 format, 1234.6 ms is logged as 1,235ms.
                LoggerEx.Info($"{name} : {Watch.elapsedTime.TotalMilliseconds:#,##0}ms          {Watch.elapsedTicks:#,##0} ticks");

                // Restarting from zero means the next call reports only the span since this one,
                // not a running total.
                Watch.reset();
                Watch.start();

                return Watch;
            }
        }

        public static void Benchmark(Type type, string name, int testCount, int iterations, Action action)
        {
            if (type == Type.Time)
            {
                Benchmark<TimeWatch>(name, testCount, iterations, action);
            }
            else
            {
                Benchmark<CpuWatch>(name, testCount, iterations, action);
            }
        }
        private static void Benchmark<Watch>(string name, int testCount, int iterations, Action action) where Watch : IStopWatch, new()
        {
            // The second collection also reclaims objects whose finalizers ran in between, so less
            // garbage is left to trigger a collection during timing.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Watch _watch = new Watch();

            double[] _results = new double[testCount];
            for (int i = 0; i < _results.Length; i++)
            {
                // Resetting before each test makes every result cover a single test, not the sum
                // of all tests so far.
                _watch.reset();

                _watch.start();
                {
                    for (int j = 0; j < iterations; j++)
                    {
                        action();
                    }
                }
                _watch.stop();

                // This is the total for all iterations of one test, not the time per call: 1000
                // iterations at 0.05 ms each give about 50.
                _results[i] = _watch.elapsedTime.TotalMilliseconds;

                LoggerEx.Info($"{name} : {i} : {_results[i]}ms");
            }

            // With a single test only its own line is logged; with testCount 0 the loop never runs
            // and nothing is logged.
            if (testCount > 1)
            {
                LoggerEx.Info($"{name} : 정규화된 평균값 : {_results.normalizedMean()}ms");
            }
        }
    }
}
