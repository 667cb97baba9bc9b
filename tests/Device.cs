using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

[assembly: AssemblyFixture(typeof(echoload.Tests.Device))]

namespace echoload.Tests
{
    /// <summary>
    /// Runs stubs/device.py for the whole test run and keeps the lines it prints.
    /// </summary>
    public sealed class Device : IDisposable
    {
        public const string Tty = "/tmp/echoload-test-tty";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "echoload-test-device");
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public Device()
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/device.py"));
            var info = new ProcessStartInfo("python3", "-u \"" + script + "\" --tty " + Tty + " --dir \"" + Dir + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && Lines().Length == 0; i++)
            {
                Thread.Sleep(100);
            }
            Assert.NotEmpty(Lines());
        }

        public string[] Lines()
        {
            lock (lines) return lines.ToArray();
        }

        /// <summary>
        /// Forgets what the device printed and stored so far.
        /// </summary>
        public void Reset()
        {
            lock (lines) lines.Clear();
            foreach (string file in Directory.GetFiles(Dir))
            {
                File.Delete(file);
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
