/*
 * Holds the serial port given at construction and sends byte buffers through it via SerialTask.
 */
namespace echoload
{
    public class Comm
    {
        private System.IO.Ports.SerialPort serialPort;

        public Comm(System.IO.Ports.SerialPort sp)
        {
            serialPort = sp;
        }

        /// <summary>
        /// 串口发送数据
        /// </summary>
        public int send(byte[] data, int len)
        {
            // A new SerialTask is created for every send call.
            SerialTask task = new SerialTask();
            return task.sp_tx_send(this.serialPort, data, len);
        }
    }
}
