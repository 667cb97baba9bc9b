/*
 * A WinForms tool that sends a product's files to a device over UDP, one file at a time in
 * numbered blocks. It reads DownLoad.xml to pick a product folder, serial port and IP, then runs a
 * serial handshake: TimeSend keeps writing to the port while Wait reads replies until a marker
 * appears, which turns on the install buttons. Ins (full install) and Def (user-chosen subset) run
 * on background threads. Each calls LoadXml to fill three dictionaries from the product's
 * config.xml, then frames each file with Task.sendData, sends it on the shared socket and checks
 * each reply's header with JudgeHead. All UI changes from worker threads go through the Set*
 * helpers, which marshal onto the UI thread.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace echoload
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Delegate types that let the Set* helpers call themselves again through Control.Invoke
        /// when running off the UI thread.
        /// </summary>
        delegate void SetPos(int ipos);
        delegate void SetText(string t);
        delegate void SetBox(string n);
        delegate void SetCombo(bool t);
        delegate void SetBtn();
        /// <summary>
        /// A single UDP socket shared by Ins, Def and Btnrun_Click. Each of them sets
        /// ReceiveTimeout right before it receives, because the last value set stays in force.
        /// </summary>
        Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        /// <summary>
        /// Rebuilt from User.IPAd and User.PortNum in the constructor, in the 工具 menu handler and
        /// in Def. Every SendTo uses it.
        /// </summary>
        IPEndPoint host;    //目标主机
        /// <summary>
        /// Passed by ref to each ReceiveFrom, which replaces it with the endpoint the reply came
        /// from.
        /// </summary>
        EndPoint Remote;

        /// <summary>
        /// The name of the selected product subfolder. It is set from comboNames and used to build
        /// the config.xml, file and ins.txt paths, and it is saved back into DownLoad.xml on close.
        /// </summary>
        private string ProName = "";

        Task task = new Task();

        /// <summary>
        /// Filled by LoadXml and keyed by the file's id attribute, which the transfer loops parse
        /// to an int and send as a byte: this maps to the file name, writeinfor to the write flag
        /// (only "true" triggers the store command), and timeinfor to the store reply timeout in
        /// milliseconds.
        /// </summary>
        private Dictionary<string, string> fileinfor = new Dictionary<string, string>();
        private Dictionary<string, string> writeinfor = new Dictionary<string, string>();
        private Dictionary<string, string> timeinfor = new Dictionary<string, string>();
        /// <summary>
        /// blockNum and blockPos only feed the progress calculation.
        /// </summary>
        private int blockNum = 0;
        private int blockPos = 0;
        /// <summary>
        /// tempath keeps the product subfolder chosen by LoadXml. FilePath is reset to tempath plus
        /// the file name for each file, because LoadXml and the loops both overwrite it.
        /// </summary>
        private string FilePath;
        private string tempath;
        private string FileName = "";

        /// <summary>
        /// The handshake flag shared by TimeSend and Wait. BtnControl_Click clears it, and Wait
        /// sets it when the marker is seen, which ends both loops.
        /// </summary>
        private bool recbool = false;
        /// <summary>
        /// Holds the TimeSend thread so that Wait can abort it once the handshake succeeds.
        /// </summary>
        private Thread t1;

        public Form1()
        {
            InitializeComponent();

            // Every action button starts disabled. BtnControl is enabled only when the serial port
            // opens and the IP parses. The other three are enabled only after a completed
            // handshake.
            BtnControl.Enabled = false;
            Btninstall.Enabled = false;
            Btnudefine.Enabled = false;
            Btnrun.Enabled = false;
            richTextBox1.AppendText("*********DownLoad*********");

            XmlDocument xmlDoc = new XmlDocument();//从文件加载或保存 XML 标记指定的对象
            // DownLoad.xml must sit beside the executable with Project, SerialPort and IP
            // children. This Load and the node reads are outside any try, so a missing file or
            // node makes the constructor throw.
            xmlDoc.Load(Application.StartupPath + "\\DownLoad.xml");//指定对象标记的文件名进行查找
            XmlElement configRoot = xmlDoc.DocumentElement;//访问节点

            XmlNode projectconfig = configRoot.SelectSingleNode("Project");//指定节点名称
            string configPro = projectconfig.InnerText;

            XmlNode comconfig = configRoot.SelectSingleNode("SerialPort");
            string configcom = comconfig.InnerText;

            XmlNode ipconfig = configRoot.SelectSingleNode("IP");
            string configIP = ipconfig.InnerText;

            // A fixed UDP port of 1000 and 115200 baud. Only the IP address and port name come
            // from the configuration.
            User.PortNum = 1000;
            User.IPAd = configIP;
            User.baudrate = 115200;
            User.str = "";

            // Any failure here is swallowed, leaving BtnControl disabled: a bad port name, a port
            // that won't open, an IP that doesn't parse, or the throwaway UDP Connect. If the port
            // opens but the IP fails, the port stays open and picking a product later still
            // enables BtnControl.
            try
            {
                User.sp = new SerialPort();
                User.sp.Encoding = System.Text.Encoding.Default;
                User.sp.PortName = configcom;
                User.sp.BaudRate = User.baudrate;
                if (!User.sp.IsOpen)
                {
                    User.sp.Open();

                    host = new IPEndPoint(IPAddress.Parse(User.IPAd), User.PortNum);
                    Remote = host;

                    Socket ss = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    ss.Connect(host);
                    ss.Close();

                    BtnControl.Enabled = true;
                }
                User.sp.DiscardInBuffer();
            }
            catch
            {

            }
            // This runs after the try, so the product list is filled even when the port or IP
            // setup failed.
            LoadProName(configPro);
        }

        /// <summary>
        /// Adds the name of each subdirectory of the startup folder to comboNames, and sets the
        /// text to the one that equals the configured project. If none matches, the text stays
        /// empty and BtnControl is disabled again, even if the constructor had just enabled it.
        /// </summary>
        private void LoadProName(string pro)
        {
            DirectoryInfo path = new DirectoryInfo(Application.StartupPath);
            DirectoryInfo[] dire = path.GetDirectories();
            for (int i = 0; i < (dire.Length); i++)
            {
                comboNames.Items.Add(dire[i].Name);
                if (pro == dire[i].Name)
                {
                    comboNames.Text = pro;
                }
            }
            if (comboNames.Text == "")
            {
                BtnControl.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the progress bar from any thread. Invoke is synchronous, so the worker waits until
        /// the UI thread has applied the value. The value must be within the bar's range of 0 to
        /// 100, or the assignment throws.
        /// </summary>
        private void SetTextMessage(int ipos)
        {
            if (this.InvokeRequired)
            {
                SetPos setpos = new SetPos(SetTextMessage);
                this.Invoke(setpos, new object[] { ipos });
            }
            else
            {
                progressBar1.Value = ipos;
            }
        }

        /// <summary>
        /// Appends to the log from any thread. It checks the control's own InvokeRequired and
        /// re-enters itself through Invoke when needed, like the helpers below.
        /// </summary>
        private void SetRichText(string t)
        {
            if (!richTextBox1.InvokeRequired)
            {
                richTextBox1.AppendText(t);
            }
            else
            {
                SetText settext = new SetText(SetRichText);
                this.Invoke(settext, new object[] { t });
            }
        }

        private void SetTextBox(string t)
        {
            if (!textBoxFile.InvokeRequired)
            {
                textBoxFile.Text = t;
            }
            else
            {
                SetBox setbox = new SetBox(SetTextBox);
                this.Invoke(setbox, new object[] { t });
            }
        }

        /// <summary>
        /// Locks or unlocks product selection from a worker thread. Wait locks it after the
        /// handshake, and LoadXml unlocks it when config.xml can't be loaded.
        /// </summary>
        private void SetCom(bool t)
        {
            if (!comboNames.InvokeRequired)
            {
                comboNames.Enabled = t;
            }
            else
            {
                SetCombo setcombo = new SetCombo(SetCom);
                this.Invoke(setcombo, new object[] { t });
            }
        }

        /// <summary>
        /// Turns on the install, custom install and run buttons together. It is called when the
        /// handshake completes and at the end of Ins and Def.
        /// </summary>
        private void SetBtnEnable()
        {
            if (!Btninstall.InvokeRequired)
            {
                Btninstall.Enabled = true;
                Btnudefine.Enabled = true;
                Btnrun.Enabled = true;
            }
            else
            {
                SetBtn setbtn = new SetBtn(SetBtnEnable);
                this.Invoke(setbtn);
            }
        }

        /// <summary>
        /// An empty ethaddr0 box skips MakeTxt and installs with the existing ins.txt. A filled box
        /// must produce a new ins.txt, or the click does nothing and shows no message.
        /// </summary>
        private void Btninstall_Click(object sender, EventArgs e)
        {
            bool MacGet = false;
            if (textBox1.Text != "")
            {
                MacGet = MakeTxt();
            }
            else
            {
                MacGet = true;
            }

            if (MacGet)
            {
                richTextBox1.AppendText("\n系统安装...\n");
                // The buttons stay disabled until Ins ends, so only one thread uses the socket.
                Btninstall.Enabled = false;
                Btnudefine.Enabled = false;
                Btnrun.Enabled = false;

                Thread p1 = new Thread(Ins);
                p1.IsBackground = true;
                p1.Start();
            }

        }

        /// <summary>
        /// The full install, run on a background thread. It loads the "install" file list, then
        /// sends every listed file block by block, checking each reply against the sent header.
        /// After each file whose write flag is "true", it sends a store command.
        /// </summary>
        private void Ins()
        {
            bool Result = true;

            string path = Application.StartupPath + "/" + ProName + "/config.xml";
            // LoadXml returns 0 when config.xml can't be loaded or lists no install files. Then
            // nothing is sent, but the buttons are still restored at the end.
            int filenum = LoadXml(path, ProName, "install");
            if (filenum == 0)
            {
                SetRichText("未找到文件，安装取消！");
                Result = false;
            }
            if (Result)
            {
                FilePath = tempath;
                foreach (KeyValuePair<string, string> item in fileinfor)
                {
                    // The id attribute must be an integer. It is cast to a byte for the frames, so
                    // ids above 255 wrap around.
                    int i = Int32.Parse(item.Key);
                    FilePath = tempath + item.Value;
                    FileName = item.Value;
                    SetTextBox(FileName);
                   
                    // FileToByte returns an empty array for a missing or unreadable file, and also
                    // for a real empty file. Either case stops the whole install at that file.
                    byte[] bytelist = FileToByte(FilePath);
                    int sizelist = bytelist.Length;
                    if (sizelist == 0)
                    {
                        SetRichText("未找到文件，安装取消！\n");
                        Result = false;
                        break;
                    }
                    else
                    {
                        // Block count is size / 1024 + 1. For example, a 2500-byte file gives 3
                        // blocks: two full blocks of 1024 bytes and a last block of 2500 % 1024 =
                        // 452 bytes. An exact multiple such as 2048 gives 3 blocks whose last
                        // block carries 0 data bytes.
                        int j = sizelist / 1024 + 1;
                        // retryC counts header mismatches over all blocks of this file, not per
                        // block. The check below aborts the file at the top of the iteration after
                        // the third mismatch.
                        int retryC = 0;
                        blockNum = j;
                        for (int k = 0; k < j; k++)
                        {
                            blockPos = k + 1;
                            // Fills the bar to 90% over a file's blocks. For 3 blocks it goes 30,
                            // 60, 90, and the step to 100 comes after the file is finished.
                            SetTextMessage(90 * blockPos / blockNum);
                            if (retryC == 3)
                            {
                                SetRichText("设备响应错误！安装失败！\n");
                                SetTextMessage(0);
                                Result = false;
                                break;
                            }
                            // The two branches can't both run in one pass. When a mismatch steps k
                            // back, the next pass repeats that same block through whichever branch
                            // fits.
                            if (k + 1 < j)
                            { //前 n-1 块 每块1024字节
                                Task task = new Task();
                                // 1030 bytes is a 6-byte header followed by 1024 bytes of file
                                // data.
                                byte[] iotasklist = new byte[1030];
                                byte[] receivelist = new byte[1030];
                                byte[] swaplist = new byte[1];
                                byte[] senddatalist;
                                // Passes 1, the file id, the block index and the length 1024. Only
                                // the first 6 bytes of the output are used, as the header.
                                task.sendData(null, 1, (byte)i, (ushort)k, 1024, out senddatalist);
                                for (int l = 0; l < 6; l++)
                                {
                                    iotasklist[l] = senddatalist[l];
                                }
                                // Swaps bytes 2 and 3, and bytes 4 and 5, which reverses the byte
                                // order of the two 2-byte values in the header. The device expects
                                // this order, and JudgeHead compares against the swapped header.
                                swaplist[0] = iotasklist[2];
                                iotasklist[2] = iotasklist[3];
                                iotasklist[3] = swaplist[0];
                                swaplist[0] = iotasklist[4];
                                iotasklist[4] = iotasklist[5];
                                iotasklist[5] = swaplist[0];
                                // Copies file bytes k*1024 through k*1024+1023. For block 1 that
                                // is bytes 1024 to 2047.
                                for (int l = 6; l < 1030; l++)
                                {
                                    iotasklist[l] = bytelist[l - 6 + k * 1024];
                                }

                                byte[] framelist = getsend(iotasklist, 1030);
                                int resendCount = 0;
                                // One send and wait of up to 3000 ms. A timeout or socket error
                                // falls through to up to three more send and wait attempts, so one
                                // block can take about 12 s before it gives up.
                                try
                                {
                                    s.SendTo(framelist, host);
                                    s.ReceiveTimeout = 3000;
                                    s.ReceiveFrom(receivelist, ref Remote);

                                }
                                catch
                                {
                                    int recv = 0;
                                    do
                                    {
                                        resendCount++;
                                        try
                                        {
                                            s.SendTo(framelist, host);
                                            s.ReceiveTimeout = 3000;
                                            recv = s.ReceiveFrom(receivelist, ref Remote);
                                        }
                                        catch
                                        {
                               
                                        }

                                    } while (recv == 0 && resendCount < 3);
                                    // recv stays 0 only when all three resends failed. That closes
                                    // the serial port, so a new handshake needs the port reopened.
                                    // The break then ends only this file's block loop.
                                    if (recv == 0)
                                    {
                                        SetRichText("连接错误！安装未完成！\n");
                                        SetTextMessage(0);
                                        User.sp.Close();
                                        Result = false;
                                        break;
                                    }
                                }

                                // A reply whose first 6 bytes differ from the sent header makes k
                                // step back, so the same block is sent again.
                                if (!JudgeHead(framelist, receivelist))
                                {
                                    k = k - 1;
                                    retryC++;
                                }
                            }

                            if (k + 1 == j)
                            { //最后一块
                                Task task = new Task();
                                byte[] iotasklist = new byte[1030];
                                byte[] receivelist = new byte[1030];
                                byte[] swaplist = new byte[1];
                                byte[] senddatalist;
                                // The length argument is the size of the tail, for example 452 for
                                // a 2500-byte file.
                                task.sendData(null, 1, (byte)i, (ushort)k, (ushort)(sizelist % 1024), out senddatalist);
                                for (int l = 0; l < 6; l++)
                                {
                                    iotasklist[l] = senddatalist[l];
                                }
                                swaplist[0] = iotasklist[2];
                                iotasklist[2] = iotasklist[3];
                                iotasklist[3] = swaplist[0];
                                swaplist[0] = iotasklist[4];
                                iotasklist[4] = iotasklist[5];
                                iotasklist[5] = swaplist[0];

                                // Copies the tail that starts at 1024*(j-1). For 2500 bytes that
                                // is bytes 2048 to 2499.
                                for (int l = 0; l < sizelist % 1024; l++)
                                {
                                    iotasklist[l + 6] = bytelist[l + 1024 * (j - 1)];
                                }

                                // Trims the frame to header plus tail, for example 452 + 6 = 458
                                // bytes, so only real data is sent.
                                byte[] framelist = getsend(iotasklist, sizelist % 1024 + 6);
                                int resendCount = 0;
                                try
                                {
                                    s.SendTo(framelist, host);
                                    s.ReceiveTimeout = 3000;
                                    s.ReceiveFrom(receivelist, ref Remote);

                                }
                                catch
                                {
                                    int recv = 0;
                                    do
                                    {
                                        resendCount++;
                                        try
                                        {
                                            s.SendTo(framelist, host);
                                            s.ReceiveTimeout = 3000;
                                            recv = s.ReceiveFrom(receivelist, ref Remote);
                                        }
                                        catch
                                        {
                               
                                        }

                                    } while (recv == 0 && resendCount < 3);
                                    if (recv == 0)
                                    {
                                        SetRichText("连接错误！安装未完成！\n");
                                        User.sp.Close();
                                        SetTextMessage(0);
                                        Result = false;
                                        break;
                                    }
                                }

                                if (!JudgeHead(framelist, receivelist))
                                {
                                    k = k - 1;
                                    retryC++;
                                }
                            }
                        }

                        // Result is never set back to true. Once any file fails, the files after
                        // it are still sent, but they get no success message and no store command,
                        // and the final completion message is not shown.
                        if (Result)
                        {
                            SetRichText(FileName + "下载成功！\n");

                            // Scans writeinfor for this file's id. Only an exact "true" value
                            // sends the store command.
                            foreach (KeyValuePair<string, string> item2 in writeinfor)
                            {
                                if (item2.Key == i.ToString() && item2.Value == "true")
                                {
                                    byte[] writelist = new byte[6];
                                    byte[] receivelist = new byte[6];
                                    // The store command is 0x05, then the file id, then four zero
                                    // bytes. The reply's content is not checked: any datagram
                                    // received before the timeout counts as stored.
                                    writelist[0] = 0x05;
                                    writelist[1] = (byte)i;
                                    writelist[2] = 0;
                                    writelist[3] = 0;
                                    writelist[4] = 0;
                                    writelist[5] = 0;
                                    s.SendTo(writelist, host);
                                    foreach (KeyValuePair<string, string> item3 in timeinfor)
                                    {
                                        if (item3.Key == i.ToString())
                                        {
                                            // Waits as long as the file's timeout attribute from
                                            // config.xml, in milliseconds. A value that doesn't
                                            // parse throws here.
                                            s.ReceiveTimeout = Int32.Parse(item3.Value);//单位毫秒
                                        }
                                    }

                                    try
                                    {
                                        s.ReceiveFrom(receivelist, ref Remote); //WIFI模块
                                        SetRichText(FileName + "存储完成！\n");
                                    }
                                    catch
                                    {
                                        SetRichText("连接超时！\n");
                                        Result = false;
                                    }
                                }
                            }
                        }
                        // The bar is forced to 100 after each file, even a failed one, and there
                        // is a one-second pause before the next file.
                        SetTextMessage(100);
                        Thread.Sleep(1000);
                    }
                }

                if (Result)
                {
                    SetRichText("\n系统安装完成！\n");
                }  
            }
            // The buttons come back unless 断开连接 was pressed meanwhile.
            if (BtnControl.Enabled)
            {
                SetBtnEnable();
            }
        }

        /// <summary>
        /// Clears the three dictionaries, then refills them from path. It returns the number of
        /// file nodes found, or 0 after showing a message and unlocking comboNames if the XML fails
        /// to load. cmd chooses the subfolder: "install" picks 系统安装, "repair" picks 系统修复, "define"
        /// picks 自定义安装.
        /// </summary>
        private int LoadXml(string path, string ProName, string cmd)
        {
            fileinfor.Clear();
            writeinfor.Clear();
            timeinfor.Clear();

            int num = 0;

            XmlDocument xmlDoc = new XmlDocument();//从文件加载或保存 XML 标记指定的对象
            try
            {
                xmlDoc.Load(path);//指定对象标记的文件名进行查找
            }
            catch
            {
                MessageBox.Show("产品文件夹内容不完整！");
                SetCom(true);
                return 0;
            }
            XmlElement xmlRoot = xmlDoc.DocumentElement;//访问节点
            XmlNodeList projects = xmlRoot.GetElementsByTagName("Project");
            //選擇產品文件夾 FilePath
            foreach (XmlNode project in projects)
            {
                // Every Project element needs a name attribute. tempath changes only when one
                // matches ProName, so with no match it keeps the folder from an earlier call.
                if (project.Attributes["name"].Value == ProName)
                {
                    if (cmd == "install")
                    {
                        FilePath = Application.StartupPath + "/" + ProName + "/系统安装/";
                    }
                    if (cmd == "repair")
                    {
                        FilePath = Application.StartupPath + "/" + ProName + "/系统修复/";
                    }
                    if (cmd == "define")
                    {
                        FilePath = Application.StartupPath + "/" + ProName + "/自定义安装/";
                    }
                    tempath = FilePath;
                }
            }

            XPath select = new XPath(xmlDoc);
            // Each returned node must carry id, name, write and timeout attributes. A missing
            // attribute throws a NullReferenceException, and a repeated id makes Dictionary.Add
            // throw, which ends the worker thread.
            XmlNodeList filenodelist = select.GetFile(cmd, ProName);

            num = filenodelist.Count;
            foreach (XmlNode node in filenodelist)
            {
                string id = node.Attributes["id"].Value;
                string name = node.Attributes["name"].Value;
                string write = node.Attributes["write"].Value;
                string timeout = node.Attributes["timeout"].Value;
                fileinfor.Add(id, name);
                writeinfor.Add(id, write);
                timeinfor.Add(id, timeout);
            }

            return num;
        }


        /// <summary>
        /// Reads the whole file into memory, calling Read in a loop because a single Read may
        /// return fewer bytes than requested. Any exception yields an empty array, which callers
        /// treat as "file not found".
        /// </summary>
        private byte[] FileToByte(string filepath)
        {
            byte[] bfile;
            try
            {
                Stream streamFile = File.OpenRead(filepath);
                byte[] buffer = new byte[streamFile.Length];
                int read = 0;
                while (read < buffer.LongLength)
                {
                    read += streamFile.Read(buffer, read, buffer.Length - read);

                }
                streamFile.Close();
                bfile = buffer;
            }
            catch
            {
                bfile = new byte[0];
            }
            return bfile;
        }

        //获取相应大小byte
        public byte[] getsend(byte[] sendbuf, int i)
        {
            byte[] sendtemp = new byte[i];
            for (int k = 0; k < i; k++)
            {
                sendtemp[k] = sendbuf[k];
            }
            return sendtemp;
        }

        //应答数据和发送报文判断
        public bool JudgeHead(byte[] send, byte[] recv)
        {
            bool head = true;
            for (int i = 0; i < 6; i++)
            {
                if (send[i] != recv[i])
                {
                    head = false;
                }
            }
            return head;
        }

        private void Btnrun_Click(object sender, EventArgs e)
        {
            // Sends the 6-byte run command 0x07. This runs on the UI thread, so the form is
            // blocked until a reply arrives or 3000 ms pass, which is reported as a timeout.
            Task task = new Task();
            byte[] tasklist = new byte[6];
            byte[] receivelist = new byte[1024];
            byte[] sendata;
            // Passes the value 0x07 with zero id, index and length. Unlike the data frames, these
            // header bytes are sent without the byte swap.
            task.sendData(null, 0x07, 0, 0, 0, out sendata);
            for (int i = 0; i < 6; i++)
            {
                tasklist[i] = sendata[i];
            }
            try
            {
                s.SendTo(tasklist, host);
                s.ReceiveTimeout = 3000;
                s.ReceiveFrom(receivelist, ref Remote); //WIFI模块
                SetRichText("运行完成！\n");
            }
            catch
            {
                SetRichText("连接超时！\n");
            }
        }

        /// <summary>
        /// Checks the MAC address the same way as Btninstall_Click, then runs Def on a background
        /// thread.
        /// </summary>
        private void Btnudefine_Click(object sender, EventArgs e)
        {
            bool MacGet = false;
            if (textBox1.Text != "")
            {
                MacGet = MakeTxt();
            }
            else
            {
                MacGet = true;
            }
            if (MacGet)
            {
                richTextBox1.AppendText("\n自定义安装...\n");
                Btninstall.Enabled = false;
                Btnudefine.Enabled = false;
                Btnrun.Enabled = false;
                Thread p1 = new Thread(Def);
                p1.IsBackground = true;
                p1.Start();
            }
        }

        /// <summary>
        /// Custom install. It loads the same "install" list as Ins, shows the UDefine dialog, then
        /// sends only the listed files whose names appear in User.DefName. The framing, retries and
        /// store step match Ins.
        /// </summary>
        private void Def()
        {
            bool Result = true;

            string path = Application.StartupPath + "/" + ProName + "/config.xml";
            int filenum = LoadXml(path, ProName, "install");

            if (filenum == 0)
            {
                SetRichText("未找到文件，安装取消！\n");
                Result = false;
            }
            // The dialog is shown modally from this worker thread, even when no files were found.
            // If User.IPAd doesn't parse, the message is shown and nothing is sent.
            try
            {
                host = new IPEndPoint(IPAddress.Parse(User.IPAd), User.PortNum);
                UDefine pop = new UDefine(filenum, fileinfor, FilePath);
                pop.ShowDialog();
            }
            catch
            {
                Result = false;
                MessageBox.Show("请配置连接！");
            }

            if (Result)
            {
                FilePath = tempath;

                foreach (KeyValuePair<string, string> item in fileinfor)
                {
                    int i = Int32.Parse(item.Key);
                    // Skips any file whose name isn't contained in User.DefName, so the user's
                    // choices in the dialog decide what is sent.
                    if (User.DefName.Contains(item.Value))
                    {
                        FilePath = tempath + item.Value;
                        FileName = item.Value;
                        SetTextBox(FileName);
                        byte[] bytelist;
                        try
                        {
                            bytelist = FileToByte(FilePath);
                        }
                        catch
                        {
                            continue;
                        }
                        int sizelist = bytelist.Length;
                        if (sizelist == 0)
                        {
                            // An empty read aborts the install only when the file's id is greater
                            // than the file count. For example, with 5 listed files, a missing id
                            // 3 is skipped quietly, but a missing id 7 stops the install.
                            if (i > filenum)
                            {
                                SetRichText("未找到文件，安装取消！\n");
                                Result = false;
                                break;
                            }
                            else { continue; }
                        }
                        else
                        {
                            // The same block split as in Ins: size / 1024 + 1 blocks, with the
                            // tail of size % 1024 bytes last.
                            int j = sizelist / 1024 + 1;
                            int retryC = 0;
                            blockNum = j;

                            for (int k = 0; k < j; k++)
                            {
                                blockPos = k + 1;
                                SetTextMessage(90 * blockPos / blockNum);
                                if (retryC == 3)
                                {
                                    SetRichText("设备响应错误！安装失败！\n");
                                    SetTextMessage(0);
                                    Result = false;
                                    break;
                                }
                                if (k + 1 < j)
                                { //前 n-1 块 每块1024字节
                                    Task task = new Task();
                                    byte[] iotasklist = new byte[1030];
                                    byte[] receivelist = new byte[1030];
                                    byte[] swaplist = new byte[1];
                                    byte[] senddatalist;
                                    task.sendData(null, 1, (byte)i, (ushort)k, 1024, out senddatalist);
                                    for (int l = 0; l < 6; l++)
                                    {
                                        iotasklist[l] = senddatalist[l];
                                    }
                                    swaplist[0] = iotasklist[2];
                                    iotasklist[2] = iotasklist[3];
                                    iotasklist[3] = swaplist[0];
                                    swaplist[0] = iotasklist[4];
                                    iotasklist[4] = iotasklist[5];
                                    iotasklist[5] = swaplist[0];
                                    for (int l = 6; l < 1030; l++)
                                    {
                                        iotasklist[l] = bytelist[l - 6 + k * 1024];
                                    }

                                    byte[] framelist = getsend(iotasklist, 1030);

                                    int resendCount = 0;
                                    try
                                    {
                                        s.SendTo(framelist, host);
                                        s.ReceiveTimeout = 3000;
                                        s.ReceiveFrom(receivelist, ref Remote);

                                    }
                                    catch
                                    {
                                        int recv = 0;
                                        do
                                        {
                                            resendCount++;
                                            try
                                            {
                                                s.SendTo(framelist, host);
                                                s.ReceiveTimeout = 3000;
                                                recv = s.ReceiveFrom(receivelist, ref Remote);
                                            }
                                            catch
                                            {
                                   
                                            }

                                        } while (recv == 0 && resendCount < 3);
                                        if (recv == 0)
                                        {
                                            SetRichText("连接错误！安装未完成！\n");
                                            SetTextMessage(0);
                                            User.sp.Close();
                                            Result = false;
                                            break;
                                        }
                                    }

                                    if (!JudgeHead(framelist, receivelist))
                                    {
                                        k = k - 1;
                                        retryC++;
                                    }
                                }

                                if (k + 1 == j)
                                { //最后一块
                                    Task task = new Task();
                                    byte[] iotasklist = new byte[1030];
                                    byte[] receivelist = new byte[1030];
                                    byte[] swaplist = new byte[1];
                                    byte[] senddatalist;
                                    task.sendData(null, 1, (byte)i, (ushort)k, (ushort)(sizelist % 1024), out senddatalist);
                                    for (int l = 0; l < 6; l++)
                                    {
                                        iotasklist[l] = senddatalist[l];
                                    }
                                    swaplist[0] = iotasklist[2];
                                    iotasklist[2] = iotasklist[3];
                                    iotasklist[3] = swaplist[0];
                                    swaplist[0] = iotasklist[4];
                                    iotasklist[4] = iotasklist[5];
                                    iotasklist[5] = swaplist[0];

                                    for (int l = 0; l < sizelist % 1024; l++)
                                    {
                                        iotasklist[l + 6] = bytelist[l + 1024 * (j - 1)];
                                    }

                                    byte[] framelist = getsend(iotasklist, sizelist % 1024 + 6);

                                    int resendCount = 0;
                                    try
                                    {
                                        s.SendTo(framelist, host);
                                        // The first wait for the last block is 1000 ms here,
                                        // compared with 3000 ms in Ins. The resends still wait
                                        // 3000 ms each.
                                        s.ReceiveTimeout = 1000;
                                        s.ReceiveFrom(receivelist, ref Remote);

                                    }
                                    catch
                                    {
                                        int recv = 0;
                                        do
                                        {
                                            resendCount++;
                                            try
                                            {
                                                s.SendTo(framelist, host);
                                                s.ReceiveTimeout = 3000;
                                                recv = s.ReceiveFrom(receivelist, ref Remote);
                                            }
                                            catch
                                            {
                                   
                                            }

                                        } while (recv == 0 && resendCount < 3);
                                        if (recv == 0)
                                        {
                                            SetRichText("连接错误！安装未完成！\n");
                                            SetTextMessage(0);
                                            User.sp.Close();
                                            Result = false;
                                            break;
                                        }
                                    }

                                    if (!JudgeHead(framelist, receivelist))
                                    {
                                        k = k - 1;
                                        retryC++;
                                    }
                                }
                            }

                            if (Result)
                            {
                                SetRichText(FileName + "下载成功！\n");

                                foreach (KeyValuePair<string, string> item2 in writeinfor)
                                {
                                    if (item2.Key == i.ToString() && item2.Value == "true")
                                    {
                                        byte[] writelist = new byte[6];
                                        byte[] receivelist = new byte[6];
                                        writelist[0] = 0x05;
                                        writelist[1] = (byte)i;
                                        writelist[2] = 0;
                                        writelist[3] = 0;
                                        writelist[4] = 0;
                                        writelist[5] = 0;
                                        s.SendTo(writelist, host);
                                        foreach (KeyValuePair<string, string> item3 in timeinfor)
                                        {
                                            if (item3.Key == i.ToString())
                                            {
                                                s.ReceiveTimeout = Int32.Parse(item3.Value);//单位毫秒
                                            }
                                        }

                                        try
                                        {
                                            s.ReceiveFrom(receivelist, ref Remote); //WIFI模块
                                            SetRichText(FileName + "存储完成！\n");
                                        }
                                        catch
                                        {
                                            SetRichText("连接超时！\n");
                                            Result = false;
                                        }
                                    }
                                }
                            }
                            SetTextMessage(100);
                            Thread.Sleep(1000);
                        }
                    }
                }

                // User.cancel is checked first, so a cancelled run reports cancellation even if
                // Result stayed true.
                if (User.cancel)
                {
                    SetRichText("\n系统自定义安装已取消！");
                }
                else if (Result)
                {
                    SetRichText("\n系统自定义安装完成！");
                }
            }
            if (BtnControl.Enabled)
            {
                SetBtnEnable();
            }
        }

        /// <summary>
        /// Writes "YYYYYYYY" to the serial port every 100 ms until recbool is set, or until Wait
        /// aborts the thread. A failed write, as after the port is closed, ends the loop.
        /// </summary>
        private void TimeSend()
        {
            while (!recbool)
            {
                try
                {
                    User.sp.Write("YYYYYYYY");
                }
                catch
                {
                    return;   //因没有中断操作  导致COM关闭后未终止
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        private void Wait()
        {
            // Bytes are read one at a time and added as hex text to an ever-growing string. The
            // marker can be spread across several reads and is still found.
            byte[] buff = new byte[1];
            string hex = "";
            while (!recbool)
            {
                // Blocks until a byte arrives, since SerialPort's default ReadTimeout never
                // expires. A read that fails, as after 断开连接 closes the port, ends this thread.
                try
                {
                    User.sp.Read(buff, 0, buff.Length);
                }
                catch
                {
                    return;
                }
                // For each byte read, byteToHexStr adds two uppercase hex digits. The whole string
                // is searched again each time.
                hex += byteToHexStr(buff);
                if (hex.IndexOf("3132333435363738") > -1)
                {
                    // Setting the flag stops both loops. TimeSend is also aborted so it stops
                    // writing right away. The one-second sleep comes before the buttons are
                    // enabled.
                    recbool = true;
                    t1.Abort();
                    Thread.Sleep(1000);
                    SetRichText("\n连接完成\n\n");
                    SetBtnEnable();
                }

            }
            // Reached when the marker was found, or when recbool was set elsewhere. It locks
            // product selection for the connected session. A failed read returns earlier and skips
            // this step.
            SetCom(false);
            // radioButton1 and radioButton2 are hidden and disabled in the designer. These
            // branches start Ins or Def without a click only if one of them is checked.
            if (radioButton1.Checked)
            {
                System.Threading.Thread.Sleep(2000);
                SetRichText("\n系统安装...\n");

                Thread pp1 = new Thread(Ins);
                pp1.IsBackground = true;
                pp1.Start();
            }

            if (radioButton2.Checked)
            {
                System.Threading.Thread.Sleep(2000);
                SetRichText("\n自定义安装...\n");

                Thread pp1 = new Thread(Def);
                pp1.IsBackground = true;
                pp1.Start();
            }
        }


        /// <summary>
        /// Clears recbool before the threads start, so a second connect attempt runs its loops
        /// again. t1 is assigned before Wait starts, so Wait can abort it.
        /// </summary>
        private void BtnControl_Click(object sender, EventArgs e)
        {
            SetRichText("\n正在连接...");
            recbool = false;
            t1 = new Thread(TimeSend);
            t1.IsBackground = true;
            t1.Start();

            Thread tt1 = new Thread(Wait);
            tt1.IsBackground = true;
            tt1.Start();
        }

        /// <summary>
        /// Turns each byte into two uppercase hex digits, so { 0x0A, 0xFF } becomes "0AFF". A null
        /// array gives an empty string.
        /// </summary>
        public static string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// Resets the log, the current file box and the progress bar, then writes the log banner
        /// again.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            richTextBox1.Clear();
            textBoxFile.Clear();
            progressBar1.Value = 0;
            richTextBox1.AppendText("*********DownLoad*********");
        }

        /// <summary>
        /// Records the chosen product. BtnControl is enabled only while the serial port is open.
        /// </summary>
        private void comboNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProName = comboNames.SelectedItem.ToString();
            if (User.sp.IsOpen)
            {
                BtnControl.Enabled = true;
            }

        }

        /// <summary>
        /// After the modal Tool dialog closes, host and Remote are rebuilt from the User values it
        /// may have changed. BtnControl is enabled only when pop.Scon is true and the IP parsed,
        /// and any failure is ignored.
        /// </summary>
        private void 工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tool pop = new Tool();
            pop.ShowDialog();
            try
            {
                host = new IPEndPoint(IPAddress.Parse(User.IPAd), User.PortNum);
                Remote = host;

                Socket ss = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                ss.Connect(host);
                ss.Close();

                if (pop.Scon)
                {
                    BtnControl.Enabled = true;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes the current product, port name and IP back into DownLoad.xml, then closes the
        /// serial port. The Load is outside the try, so a missing file throws while the form
        /// closes.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();//从文件加载或保存 XML 标记指定的对象
            xmlDoc.Load(Application.StartupPath + "\\DownLoad.xml");//指定对象标记的文件名进行查找
            XmlElement configRoot = xmlDoc.DocumentElement;//访问节点
            try
            {
                XmlNode projectconfig = configRoot.SelectSingleNode("Project");//指定节点名称
                projectconfig.InnerText = ProName;

                XmlNode comconfig = configRoot.SelectSingleNode("SerialPort");
                comconfig.InnerText = User.sp.PortName;

                XmlNode ipconfig = configRoot.SelectSingleNode("IP");
                ipconfig.InnerText = User.IPAd;

                xmlDoc.Save(Application.StartupPath + "\\DownLoad.xml");
            }
            catch
            {
  
            }
            try
            {
                User.sp.Close();
            }
            catch
            {
            }
        }


        private void 配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form2 pop = new Form2();
            pop.ShowDialog();
        }

        /// <summary>
        /// Btnrun is left enabled. Ins and Def read BtnControl.Enabled when they finish, so after a
        /// disconnect they don't turn the buttons back on.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            BtnControl.Enabled = false;
            Btninstall.Enabled = false;
            Btnudefine.Enabled = false;
            // Closing the port also ends TimeSend on its next write and Wait on its read.
            User.sp.Close();
            richTextBox1.AppendText("\n连接已断开\n");
            comboNames.Enabled = true;
        }

        /// <summary>
        /// The second MAC box can be edited only while this is checked. MakeTxt adds ethaddr1 only
        /// in that case.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                textBox2.Enabled = true;
            }
            else
            {
                textBox2.Enabled = false;
            }
        }

        //生成ins文件
        private bool MakeTxt()
        {
            bool get = false;
            string insRead = Application.StartupPath + "/" + ProName + "/系统安装/ins.txt";
            string binRead = Application.StartupPath + "/" + ProName + "/系统安装/ins_bak.txt";
            bool Flag = false;
            string prev = string.Empty;
            string strip = string.Empty;
            //获取ins bak文件字符串
            //将填入的mac地址写入其中

            if (Judgestr(textBox1.Text))
            {
                strip = " ethaddr0=" + textBox1.Text;
                Flag = true;
            }

            if (checkBox2.Checked)
            {
                Flag = false;
                if (Judgestr(textBox2.Text))
                {
                    strip = strip + " ethaddr1=" + textBox2.Text;
                    Flag = true;
                }
            }

            // Example: if ins_bak.txt holds "A B ethaddr0=X ethaddr1=Y" and ethaddr0 is
            // 00:11:22:33:44:55 with the checkbox clear, ins.txt becomes "A B
            // ethaddr0=00:11:22:33:44:55".
            if (File.Exists(binRead) && Flag) 
            {
                string preend = File.ReadAllText(binRead);
                int nIndex = preend.IndexOf(" ethaddr0");
                // Requires the marker after position 0. A backup file that starts with "
                // ethaddr0", or doesn't contain it, writes nothing and returns false.
                if (nIndex > 0)
                {
                    prev = preend.Substring(0, nIndex) + strip;
                    File.WriteAllText(insRead, prev);
                    get = true;
                }
            }

            return get;
        }

        /// <summary>
        /// Accepts only six colon-separated parts of exactly two hex digits each, in either case.
        /// "00:1A:2b:33:44:55" passes. "0:1A:2b:33:44:55", seven parts, or an empty string fails.
        /// </summary>
        private bool Judgestr(string str)
        {
            bool result = true;

            string[] strArray = str.Split(new char[] { ':' });
            if (strArray.Length != 6)
            {
                result = false;
            }
            foreach (string var in strArray)
            {
                if (var.Length == 2)
                { //不会截断报错
                    for (int i = 0; i < 2; i++)
                    {
                        if (!((var[i] >= 'A' && var[i] <= 'F') || (var[i] >= 'a' && var[i] <= 'f') || (var[i] >= '0' && var[i] <= '9')))
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }
    }
}
