using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Library.Tests
{
    /// <summary>
    /// Runs each test in a new temporary current folder, as the programs work in their own.
    /// </summary>
    public abstract class WorkFolder : IDisposable
    {
        private readonly string oldDirectory = Directory.GetCurrentDirectory();
        protected readonly string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected WorkFolder()
        {
            Directory.CreateDirectory(work);
            Directory.SetCurrentDirectory(work);
        }

        public virtual void Dispose()
        {
            Directory.SetCurrentDirectory(oldDirectory);
            Directory.Delete(work, true);
        }

        /// <summary>
        /// A loopback port that is free now.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
