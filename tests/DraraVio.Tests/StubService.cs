using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DraraVio.Tests
{
    /// <summary>
    /// Starts the stand-in warehouse service (stubs/AllavoService) on a free loopback port with
    /// its own data, and stops it on Dispose.
    /// </summary>
    public sealed class StubService : IDisposable
    {
        private readonly Process process;
        public string Url { get; }

        public StubService() : this(null)
        {
        }

        /// <summary>The service with the given data file instead of its own.</summary>
        internal StubService(string dataFile)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;

            string exe = Path.Combine(ProgramRun.Built("stubs", "AllavoService"), "AllavoService.exe");
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Url}/" + (dataFile == null ? "" : $" \"{dataFile}\""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            if (!process.StandardOutput.ReadLine().Contains("listening"))
                throw new InvalidOperationException("The stand-in service did not start.");
            // Its request log is read on, so that the service never blocks on a full pipe.
            new System.Threading.Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
