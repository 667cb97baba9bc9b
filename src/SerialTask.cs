using System.IO.Ports;

namespace echoload
{
    public class SerialTask
    {
        /// <summary>
        /// 串口发送: writes the first len bytes of data to sp and returns the number written.
        /// </summary>
        public int sp_tx_send(SerialPort sp, byte[] data, int len)
        {
            sp.Write(data, 0, len);
            return len;
        }
    }
}
