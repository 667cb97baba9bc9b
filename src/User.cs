using System.Collections.Generic;
using System.IO.Ports;

namespace echoload
{
    /// <summary>
    /// 全局连接参数, shared by Form1 and its dialogs.
    /// </summary>
    public static class User
    {
        public static int PortNum;
        public static string IPAd;
        public static int baudrate;
        public static string str;
        public static SerialPort sp;
        /// <summary>
        /// Set by UDefine when the custom install is cancelled.
        /// </summary>
        public static bool cancel;
        /// <summary>
        /// The file names chosen in UDefine for a custom install.
        /// </summary>
        public static List<string> DefName = new List<string>();
    }
}
