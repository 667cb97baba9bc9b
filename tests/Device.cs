using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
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

        /// <summary>
        /// Sends the device process a signal: STOP keeps it from answering until CONT.
        /// </summary>
        public void Signal(string name)
        {
            Process.Start("kill", "-" + name + " " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Answers UDP frames sent to 127.0.0.2:1000 with their 6 header bytes, as stubs/device.py
    /// does, but leaves the first frames unanswered and answers the others late.
    /// </summary>
    public sealed class LossyDevice : IDisposable
    {
        public const string IP = "127.0.0.2";
        private readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse(IP), 1000));

        public LossyDevice(int silent, int delay)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    for (int count = 1; ; count++)
                    {
                        IPEndPoint peer = null;
                        byte[] frame = udp.Receive(ref peer);
                        if (count > silent)
                        {
                            Thread.Sleep(delay);
                            udp.Send(frame, 6, peer);
                        }
                    }
                }
                catch (Exception)
                {
                    // Dispose closes the socket, which ends this loop.
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
