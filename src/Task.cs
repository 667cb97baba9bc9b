using System;

namespace echoload
{
    public class Task
    {
        /// <summary>
        /// 组帧: the 6-byte header [cmd, id, num, len], the two 16-bit fields as BitConverter
        /// gives them, followed by data when it is not null.
        /// </summary>
        public void sendData(byte[] data, byte cmd, byte id, ushort num, ushort len, out byte[] senddata)
        {
            int size = 6;
            if (data != null)
            {
                size += data.Length;
            }
            senddata = new byte[size];
            senddata[0] = cmd;
            senddata[1] = id;
            BitConverter.GetBytes(num).CopyTo(senddata, 2);
            BitConverter.GetBytes(len).CopyTo(senddata, 4);
            if (data != null)
            {
                data.CopyTo(senddata, 6);
            }
        }
    }
}
