/*
 * Drives Form1 end to end through its named controls, against a device reached through Device.
 * Before every test the constructor resets the device and rewrites a demo product: two seeded
 * payload files, the ins_bak.txt template, ins.txt and a config with a decoy project. It also
 * saves DownLoad.xml naming that product and the device's port. Start shows a fresh Form1, Get
 * finds controls by name, and Until pumps messages so worker threads can Invoke back. A dialog is
 * driven by arming WhenShown before the click that opens it, and Dispose closes the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace echoload.Tests
{
    /// <summary>
    /// Drives Form1 as a user would, against stubs/device.py. Product "demo" and DownLoad.xml
    /// are written beside the test exe, which is Application.StartupPath here.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// The other project comes first and also names a.bin, with id 9. Only a read of the demo
        /// project gives stored ids 1 and 2 and exactly two files. ConfigSavesTheEditedText swaps
        /// every 5000 for 8000 to get a distinct text.
        /// </summary>
        const string Config = @"<Config>
  <Project name=""other"">
    <install>
      <file id=""9"" name=""a.bin"" write=""true"" timeout=""5000""/>
    </install>
  </Project>
  <Project name=""demo"">
    <install>
      <file id=""1"" name=""a.bin"" write=""true"" timeout=""5000""/>
      <file id=""2"" name=""b.bin"" write=""true"" timeout=""5000""/>
    </install>
  </Project>
</Config>";

        /// <summary>
        /// Shared by all tests, so files written here persist between tests; each constructor
        /// overwrites them.
        /// </summary>
        static readonly string Startup = Application.StartupPath;
        static readonly string InstallDir = Path.Combine(Startup, "demo", "系统安装");
        readonly Device device;
        /// <summary>
        /// Null until Start is called. Some tests close the form themselves, so Dispose checks
        /// IsDisposed too.
        /// </summary>
        Form1 form;

        /// <summary>
        /// Running per test undoes changes a previous test made, such as the deleted b.bin or the
        /// edited config.xml.
        /// </summary>
        public FormTests(Device device)
        {
            this.device = device;
            device.Reset();
            Directory.CreateDirectory(InstallDir);
            File.WriteAllBytes(Path.Combine(InstallDir, "a.bin"), Bytes(2500, 1));
            File.WriteAllBytes(Path.Combine(InstallDir, "b.bin"), Bytes(2048, 2));
            // ins.txt starts as old, so unchanged content proves no MAC was written. The MAC test
            // expects the template's line rewritten with the entered addresses.
            File.WriteAllText(Path.Combine(InstallDir, "ins_bak.txt"), "setenv bootargs ethaddr0=00:00:00:00:00:00");
            File.WriteAllText(Path.Combine(InstallDir, "ins.txt"), "old");
            File.WriteAllText(Path.Combine(Startup, "demo", "config.xml"), Config);
            // Start then opens this port and preselects demo; the IP defaults to 127.0.0.1.
            SaveSettings("demo", Device.Tty);
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
        }

        /// <summary>
        /// A fixed seed makes Random deterministic, so expected contents are recomputed with the
        /// same size and seed instead of being stored.
        /// </summary>
        static byte[] Bytes(int size, int seed)
        {
            byte[] data = new byte[size];
            new Random(seed).NextBytes(data);
            return data;
        }

        /// <summary>
        /// Values are concatenated without escaping, so they must not contain XML markup.
        /// </summary>
        static void SaveSettings(string project, string port, string ip = "127.0.0.1")
        {
            File.WriteAllText(Path.Combine(Startup, "DownLoad.xml"),
                "<DownLoad><Project>" + project + "</Project><SerialPort>" + port + "</SerialPort><IP>" + ip + "</IP></DownLoad>");
        }

        /// <summary>
        /// DoEvents lets the messages queued by showing the form run before tests read its
        /// controls.
        /// </summary>
        void Start()
        {
            form = new Form1();
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Searches all descendants. Single throws when the name is missing or appears twice, so a
        /// renamed control fails the test at once.
        /// </summary>
        static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        T Get<T>(string name) where T : Control
        {
            return Get<T>(form, name);
        }

        string Log
        {
            get { return Get<RichTextBox>("richTextBox1").Text; }
        }

        /// <summary>
        /// The device keeps each received file under its numeric id; for example, a.bin with id 1
        /// is read back from Dir/1.
        /// </summary>
        byte[] Stored(int id)
        {
            return File.ReadAllBytes(Path.Combine(device.Dir, id.ToString()));
        }

        /// <summary>
        /// Keeps the form's messages flowing, so that the worker threads' Invoke calls return,
        /// until done() holds or the time is up.
        /// </summary>
        static bool Until(Func<bool> done, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                // The short sleep keeps the loop from spinning at full CPU while workers run.
                Thread.Sleep(10);
            }
            // Checks once more so that a condition met on the last pass still counts. The result
            // is false on timeout, and callers assert on it.
            return done();
        }

        /// <summary>
        /// Runs act on the dialog's own thread once a dialog of type T is shown.
        /// </summary>
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Forms timer ticks on the UI thread. It keeps firing inside the modal dialog's
            // message loop, which is how the dialog is found while the opening click has not yet
            // returned.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a visible dialog counts, so a closed form of the same type still in
                // OpenForms is skipped.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // Disposing the timer first stops further ticks, so act runs once even if the
                    // dialog stays open.
                    timer.Dispose();
                    // BeginInvoke defers act until this tick handler has returned, so clicks and
                    // closing happen outside the timer callback.
                    dialog.BeginInvoke((Action)(() => act(dialog)));
                }
            };
            timer.Start();
        }

        void Connect()
        {
            Get<Button>("BtnControl").PerformClick();
            // Connecting locks the product combo, so its disabled state marks the connect as done.
            Assert.True(Until(() => !Get<ComboBox>("comboNames").Enabled));
        }

        void Click(string button, string until)
        {
            // A button disabled by a previous run is re-enabled only when that run ends, so the
            // test waits for it first. The log is the failure message, so a timeout shows how far
            // the run got.
            Assert.True(Until(() => Get<Button>(button).Enabled));
            Get<Button>(button).PerformClick();
            Assert.True(Until(() => Log.Contains(until)), Log);
        }

        [Fact]
        public void StartOpensSavedPortAndProduct()
        {
            Start();

            Assert.Equal("文件系统下载_V1.1.0", form.Text);
            Assert.True(User.sp.IsOpen);
            Assert.Equal(Device.Tty, User.sp.PortName);
            Assert.Equal("demo", Get<ComboBox>("comboNames").Text);
            Assert.True(Get<Button>("BtnControl").Enabled);
            // Install stays disabled until a connection is made.
            Assert.False(Get<Button>("Btninstall").Enabled);
        }

        [Fact]
        public void ConnectEnablesInstallAndLocksProduct()
        {
            Start();
            Connect();

            Assert.Contains("连接完成", Log);
            Assert.True(Get<Button>("Btninstall").Enabled);
            Assert.True(Get<Button>("Btnudefine").Enabled);
            Assert.True(Get<Button>("Btnrun").Enabled);
            Assert.Contains("serial: handshake answered", device.Lines());
        }

        [Fact]
        public void InstallSendsEveryFileAndStopsAtAMissingOne()
        {
            Start();
            Connect();

            Get<Button>("Btninstall").PerformClick();
            // The second click lands while the first install runs. The count of 系统安装... below
            // proves that it started nothing.
            Get<Button>("Btninstall").PerformClick();
            Assert.False(Get<Button>("Btnudefine").Enabled || Get<Button>("Btnrun").Enabled);
            Assert.True(Until(() => Log.Contains("系统安装完成！") && Get<Button>("Btninstall").Enabled), Log);
            Assert.Equal(1, Log.Split(new[] { "系统安装..." }, StringSplitOptions.None).Length - 1);
            Assert.Equal(Bytes(2500, 1), Stored(1));
            Assert.Equal(Bytes(2048, 2), Stored(2));
            Assert.Equal(2, Directory.GetFiles(device.Dir).Length);
            // After completion, the file box shows the last file sent and the progress bar is
            // full.
            Assert.Equal("b.bin", Get<TextBox>("textBoxFile").Text);
            Assert.Equal(100, Get<ProgressBar>("progressBar1").Value);

            device.Reset();
            // With b.bin gone, file 2 never reaches the device, and the completion message must
            // not appear a second time.
            File.Delete(Path.Combine(InstallDir, "b.bin"));
            Click("Btninstall", "未找到文件，安装取消！");
            Assert.Equal(Bytes(2500, 1), Stored(1));
            Assert.False(File.Exists(Path.Combine(device.Dir, "2")));
            Assert.Equal(1, Log.Split(new[] { "系统安装完成！" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void MacIsWrittenToInsTxtAndAnInvalidOneStartsNoInstall()
        {
            string ins = Path.Combine(InstallDir, "ins.txt");
            Start();
            Connect();

            // First a MAC with a non-hex digit, then a valid one with a five-part second MAC. Both
            // must be rejected before any install starts or ins.txt is rewritten.
            Get<TextBox>("textBox1").Text = "00:11:22:33:44:5G";
            Get<Button>("Btninstall").PerformClick();
            Get<TextBox>("textBox1").Text = "00:11:22:33:44:55";
            // Checking checkBox2 adds the second address, which is written as ethaddr1.
            Get<CheckBox>("checkBox2").Checked = true;
            Get<TextBox>("textBox2").Text = "66:77:88:99:aa";
            Get<Button>("Btninstall").PerformClick();
            Assert.DoesNotContain("系统安装...", Log);
            Assert.Equal("old", File.ReadAllText(ins));

            Get<TextBox>("textBox2").Text = "66:77:88:99:aa:bb";
            Click("Btninstall", "系统安装完成！");
            Assert.Equal("setenv bootargs ethaddr0=00:11:22:33:44:55 ethaddr1=66:77:88:99:aa:bb", File.ReadAllText(ins));
        }

        [Fact]
        public void CustomInstallSendsOnlyChosenFilesOrNothingWhenCancelled()
        {
            Start();
            Connect();

            // The handler is armed before the click, because the click opens the dialog modally
            // and does not return until it closes.
            WhenShown<UDefine>(dialog =>
            {
                CheckedListBox list = Get<CheckedListBox>(dialog, "checkedListFile");
                list.SetItemChecked(list.Items.IndexOf("a.bin"), false);
                Get<Button>(dialog, "BtnOK").PerformClick();
            });
            Click("Btnudefine", "系统自定义安装完成！");
            Assert.Equal(Bytes(2048, 2), Stored(2));
            // The device logs each received file as a line starting 0x01: file and its id. No such
            // line for id 1 shows that a.bin was skipped.
            Assert.DoesNotContain(device.Lines(), line => line.StartsWith("0x01: file 1 "));

            device.Reset();
            // Cancelling must send nothing at all, so the device log stays empty.
            WhenShown<UDefine>(dialog => Get<Button>(dialog, "BtnCancel").PerformClick());
            Click("Btnudefine", "系统自定义安装已取消");
            Assert.Empty(device.Lines());
        }

        [Fact]
        public void RunSendsTheRunCommand()
        {
            Start();
            Connect();

            Get<Button>("Btnrun").PerformClick();

            Assert.Contains("运行完成！", Log);
            // The device's lines arrive on another thread, a little after its answer.
            Assert.True(Until(() => device.Lines().Contains("0x07: run")));
        }

        [Fact]
        public void ABlockAnsweredOnTheThirdResendIsSent()
        {
            // Saving LossyDevice.IP makes Form1 talk to the LossyDevice instances created below.
            // Each instance is disposed after its run, so its effect is limited to that run.
            SaveSettings("demo", Device.Tty, LossyDevice.IP);
            Start();
            Connect();

            using (new LossyDevice(3, 0))
            {
                Click("Btninstall", "系统安装完成！");
            }
            // Custom install with every file left checked, sent through the same lossy device.
            WhenShown<UDefine>(dialog => Get<Button>(dialog, "BtnOK").PerformClick());
            using (new LossyDevice(3, 0))
            {
                Click("Btnudefine", "系统自定义安装完成！");
            }
            // Resends must recover without dropping the connection or closing the port.
            Assert.DoesNotContain("连接错误", Log);
            Assert.True(User.sp.IsOpen);
        }

        [Fact]
        public void RunReportsATimeoutWhenTheDeviceIsLate()
        {
            SaveSettings("demo", Device.Tty, LossyDevice.IP);
            Start();
            Connect();

            // Per the test name, the device answers late here. Run must report a timeout and not
            // success.
            using (new LossyDevice(0, 5000))
            {
                Get<Button>("Btnrun").PerformClick();
            }

            Assert.Contains("连接超时！", Log);
            Assert.DoesNotContain("运行完成！", Log);
        }

        [Fact]
        public void DisconnectClosesPortAndUnlocksProduct()
        {
            Start();
            Connect();

            // Disconnecting closes the port and disables the device actions, which also disables
            // connect until a port is reopened.
            Get<Button>("BtnClose").PerformClick();

            Assert.False(User.sp.IsOpen);
            Assert.False(Get<Button>("BtnControl").Enabled);
            Assert.False(Get<Button>("Btninstall").Enabled);
            Assert.False(Get<Button>("Btnudefine").Enabled);
            Assert.True(Get<ComboBox>("comboNames").Enabled);
        }

        [Fact]
        public void DisconnectWhileTheHandshakeWaitsEndsIt()
        {
            Start();
            // STOP holds the device's handshake answer, so Close lands while the connect worker
            // still waits. CONT then lets the late answer through.
            device.Signal("STOP");
            Get<Button>("BtnControl").PerformClick();
            Thread.Sleep(500);
            Get<Button>("BtnClose").PerformClick();
            device.Signal("CONT");

            // The device's late answer wakes the read that was waiting.
            Until(() => false, 2);
            Assert.DoesNotContain("连接完成", Log);
            Assert.True(Get<ComboBox>("comboNames").Enabled);
        }

        [Fact]
        public void ClearEmptiesTheDisplay()
        {
            Start();
            Get<RichTextBox>("richTextBox1").AppendText("\n连接完成\n");
            Get<TextBox>("textBoxFile").Text = "a.bin";
            Get<ProgressBar>("progressBar1").Value = 50;

            Get<Button>("BtnClear").PerformClick();

            // Clearing resets the log to its banner line, not to empty.
            Assert.Equal("*********DownLoad*********", Log);
            Assert.Equal("", Get<TextBox>("textBoxFile").Text);
            Assert.Equal(0, Get<ProgressBar>("progressBar1").Value);
        }

        [Fact]
        public void ToolOpensTheChosenPort()
        {
            // A port that does not exist makes the open at start fail, which leaves connect
            // disabled until Tool opens the real port.
            SaveSettings("demo", "/tmp/echoload-no-such-tty");
            Start();
            Assert.False(User.sp.IsOpen);
            Assert.False(Get<Button>("BtnControl").Enabled);

            WhenShown<Tool>(dialog =>
            {
                Get<ComboBox>(dialog, "comboPort").Text = Device.Tty;
                Get<Button>(dialog, "BtnOK").PerformClick();
            });
            // The click opens Tool modally and returns after the WhenShown handler has confirmed
            // it.
            form.MainMenuStrip.Items["工具ToolStripMenuItem"].PerformClick();

            Assert.True(User.sp.IsOpen);
            Assert.Equal(Device.Tty, User.sp.PortName);
            Assert.True(Get<Button>("BtnControl").Enabled);
        }

        [Fact]
        public void ConfigSavesTheEditedText()
        {
            string edited = Config.Replace("5000", "8000");
            string shown = null;
            Start();

            WhenShown<Form2>(dialog =>
            {
                // Selecting demo loads its config.xml, captured before editing to check that it
                // matches the file.
                Get<ListBox>(dialog, "listPro").SelectedItem = "demo";
                shown = Get<TextBox>(dialog, "textConfig").Text;
                Get<TextBox>(dialog, "textConfig").Text = edited;
                Get<Button>(dialog, "BtnSave").PerformClick();
                // Closed explicitly, so the menu click returns whether or not saving closes the
                // dialog.
                dialog.Close();
            });
            form.MainMenuStrip.Items["配置ToolStripMenuItem"].PerformClick();

            Assert.Equal(Config, shown);
            Assert.Equal(edited, File.ReadAllText(Path.Combine(Startup, "demo", "config.xml")));
        }

        [Fact]
        public void CloseSavesProductPortAndIP()
        {
            // The saved product starts empty and demo is chosen in the combo. This proves the
            // product saved on close comes from the current selection.
            SaveSettings("", Device.Tty);
            Start();
            Get<ComboBox>("comboNames").SelectedItem = "demo";

            form.Close();

            string saved = File.ReadAllText(Path.Combine(Startup, "DownLoad.xml"));
            Assert.Contains("<Project>demo</Project>", saved);
            Assert.Contains("<SerialPort>" + Device.Tty + "</SerialPort>", saved);
            Assert.Contains("<IP>127.0.0.1</IP>", saved);
            Assert.False(User.sp.IsOpen);
        }

        [Fact]
        public void CommSendWritesOnlyLenBytesToThePort()
        {
            Start();

            // Sixteen bytes are offered with len 8. The send must report 8; the device's 8-byte
            // reply is read, then after 300 ms nothing more may be waiting.
            int sent = new Comm(User.sp).send(Encoding.ASCII.GetBytes("YYYYYYYYYYYYYYYY"), 8);

            Assert.Equal(8, sent);
            byte[] reply = new byte[8];
            User.sp.ReadTimeout = 5000;
            // Read may return fewer bytes than asked, so the loop accumulates until all 8 are in.
            // ReadTimeout turns a missing reply into an exception instead of a hang.
            for (int got = 0; got < reply.Length;)
            {
                got += User.sp.Read(reply, got, reply.Length - got);
            }
            Assert.Equal("12345678", Encoding.ASCII.GetString(reply));
            Thread.Sleep(300);
            Assert.Equal(0, User.sp.BytesToRead);
        }
    }
}
