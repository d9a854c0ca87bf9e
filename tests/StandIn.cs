using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DPhyGenCtlTests
{
    /// <summary>
    /// Runs the DPhyGenCtl server stand-in (stubs/) on a free port for the tests that need a
    /// server, and keeps the lines it prints.
    /// </summary>
    public class StandIn : IDisposable
    {
        public const int RPC_QUERY_MACRO_CODES = 644;
        public const int RPC_QUERY_SLOT_FILE = 898;

        /// <summary>
        /// The field initializer picks the port before the constructor passes it to the process.
        /// </summary>
        public int Port = FreePort();
        public List<string> Log = new List<string>();
        private Process m_process;

        public StandIn()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DPhyGenCtlServer.exe");
            // The exe path is quoted so that a base directory containing spaces stays one
            // argument.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            m_process = Process.Start(psi);
            ManualResetEvent listening = new ManualResetEvent(false);
            m_process.OutputDataReceived += (sender, e) =>
            {
                // A null Data marks the end of the output stream.
                if (e.Data == null)
                    return;
                // Lines arrive on another thread, so Log is locked both here and in Logged.
                lock (Log)
                    Log.Add(e.Data);
                if (e.Data.Contains("listening"))
                    listening.Set();
            };
            m_process.BeginOutputReadLine();
            Assert.True(listening.WaitOne(30000), "the stand-in did not start");
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public bool Logged(string text)
        {
            // The stand-in prints as it answers, so its line may arrive just after the answer.
            for (int i = 0; i < 50; i++, Thread.Sleep(100))
                lock (Log)
                    if (Log.Exists(l => l.Contains(text)))
                        return true;
            return false;
        }

        public void Dispose()
        {
            // Waiting after Kill ensures the process has exited before the test run ends.
            m_process.Kill();
            m_process.WaitForExit();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
