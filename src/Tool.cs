/*
 * Dialog that reads a serial port name and IP address into the shared User settings. Confirming
 * closes User.sp if it is open, then reopens it on the chosen port at User.baudrate. A failure
 * only shows a message.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace echoload
{
    public partial class Tool : Form
    {
        /// <summary>
        /// True when the confirmed serial port is open; Form1 then enables 连接控制器.
        /// </summary>
        public bool Scon = false;

        public Tool()
        {
            InitializeComponent();

            comboPort.Items.AddRange(SerialPort.GetPortNames());
            comboPort.Text = User.sp.PortName;
            textBoxIP.Text = User.IPAd;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (User.sp.IsOpen)
                {
                    User.sp.Close();
                }
                User.sp.PortName = comboPort.Text;
                User.sp.BaudRate = User.baudrate;
                User.sp.Open();
            }
            catch
            {
                MessageBox.Show("串口打开失败！");
            }
            // The IP is saved even when opening the port failed, and Scon is then false, so the
            // caller can tell the two outcomes apart.
            User.IPAd = textBoxIP.Text;
            Scon = User.sp.IsOpen;
            this.Close();
        }
    }
}
