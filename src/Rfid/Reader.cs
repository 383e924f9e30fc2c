using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace UHF_Reader.Rfid
{
    /// <summary>
    /// Driver of the UHF reader over a serial port or a USB HID (hidraw) device. Each call sends
    /// the frame A5 CMD LEN_H LEN_L DATA BCC and succeeds only on an answer
    /// A5 CMD LEN_H LEN_L STATUS DATA BCC with the same CMD, a good BCC and STATUS 0.
    /// LEN counts the bytes between LEN_L and BCC; BCC is the XOR of CMD through the byte before it.
    /// </summary>
    static class Reader
    {
        private const byte Head = 0xA5;
        private const int Timeout = 1000;
        private const int ReportSize = 64;
        private const string HidPrefix = "/dev/hidraw";

        private static SerialPort serial;
        private static FileStream hid;
        private static byte[] report = new byte[ReportSize];
        private static int reportLength = 0;
        private static int reportPosition = 0;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }
        private const short PollIn = 1;

        [DllImport("libc")]
        private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);

        public static bool IsConnected
        {
            get { return serial != null || hid != null; }
        }

        public static int SearchComs(ref string[] names)
        {
            return FillNames(SerialPort.GetPortNames(), names);
        }

        public static int SearchHIDs(ref string[] names)
        {
            return FillNames(Directory.GetFiles("/dev", "hidraw*"), names);
        }

        private static int FillNames(string[] found, string[] names)
        {
            int count = Math.Min(found.Length, names.Length);
            Array.Copy(found, names, count);
            return count;
        }

        /// <summary>
        /// Opens the port and keeps it only when the reader answers there.
        /// </summary>
        public static bool Connect(string port)
        {
            Byte power = 0;
            if (Open(port) && GetPower(ref power))
            {
                return true;
            }
            Disconnect();
            return false;
        }

        public static void Disconnect()
        {
            if (serial != null)
            {
                serial.Close();
            }
            if (hid != null)
            {
                hid.Close();
            }
            serial = null;
            hid = null;
        }

        private static bool Open(string port)
        {
            Disconnect();
            try
            {
                if (port.StartsWith(HidPrefix))
                {
                    // The smallest buffer, so every 64-byte read goes straight to the device.
                    hid = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                }
                else
                {
                    serial = new SerialPort(port, 115200, Parity.None, 8, StopBits.One);
                    serial.ReadTimeout = Timeout;
                    serial.WriteTimeout = Timeout;
                    serial.Open();
                }
                return true;
            }
            catch (Exception)
            {
                Disconnect();
                return false;
            }
        }

        public static bool GetPower(ref Byte power)
        {
            byte[] answer = Request(0x10, new byte[0], 1);
            if (answer == null)
            {
                return false;
            }
            power = answer[0];
            return true;
        }

        public static bool SetPower(Byte power)
        {
            return Request(0x11, new byte[] { power }, 0) != null;
        }

        /// <summary>
        /// stepUnit 0 means 50 kHz sub-steps, else 125 kHz; start holds whole MHz (start[0] * 8 +
        /// (start[1] >> 5)) and sub-steps (start[1] &amp; 0x1F); count is the number of channels, step
        /// their spacing in sub-steps; hop 0 is random, 1 ascending, 2 descending.
        /// </summary>
        public static bool GetFrequency(Byte[] band, Byte[] stepUnit, Byte[] start, Byte[] count, Byte[] step, Byte[] hop)
        {
            byte[] answer = Request(0x12, new byte[0], 7);
            if (answer == null)
            {
                return false;
            }
            band[0] = answer[0];
            stepUnit[0] = answer[1];
            start[0] = answer[2];
            start[1] = answer[3];
            count[0] = answer[4];
            step[0] = answer[5];
            hop[0] = answer[6];
            return true;
        }

        public static bool SetFrequency(Byte band, Byte stepUnit, Byte[] start, Byte count, Byte step, Byte hop)
        {
            return Request(0x13, new byte[] { band, stepUnit, start[0], start[1], count, step, hop }, 0) != null;
        }

        public static bool SetBeep(bool on)
        {
            return Request(0x14, new byte[] { (byte)(on ? 1 : 0) }, 0) != null;
        }

        public static bool SaveReg()
        {
            return Request(0x15, new byte[0], 0) != null;
        }

        /// <summary>
        /// Opens the port and asks the reader to enter update mode; it answers a 4-byte random
        /// number that SendRN must return.
        /// </summary>
        public static bool StartUpdate(string port, byte[] rn)
        {
            if (!Open(port))
            {
                return false;
            }
            byte[] answer = Request(0x20, new byte[0], 4);
            if (answer == null)
            {
                return false;
            }
            Array.Copy(answer, rn, 4);
            return true;
        }

        public static bool SendRN(byte[] rn)
        {
            return Request(0x21, rn, 0) != null;
        }

        /// <summary>
        /// length is the image length as 4 big-endian bytes.
        /// </summary>
        public static bool StartTrans(byte[] length)
        {
            return Request(0x22, length, 0) != null;
        }

        public static bool TranPackage(Byte index, Byte last, int length, byte[] data)
        {
            byte[] package = new byte[length + 4];
            package[0] = index;
            package[1] = last;
            package[2] = (byte)(length >> 8);
            package[3] = (byte)length;
            Array.Copy(data, 0, package, 4, length);
            return Request(0x23, package, 0) != null;
        }

        public static bool EndUpdate()
        {
            return Request(0x24, new byte[0], 0) != null;
        }

        /// <summary>
        /// Sends one frame and returns the answer's data, or null when the answer is missing,
        /// damaged, for another command, not successful or not answerLength bytes long.
        /// </summary>
        private static byte[] Request(byte cmd, byte[] data, int answerLength)
        {
            if (!IsConnected)
            {
                return null;
            }
            byte[] frame = new byte[data.Length + 5];
            frame[0] = Head;
            frame[1] = cmd;
            frame[2] = (byte)(data.Length >> 8);
            frame[3] = (byte)data.Length;
            Array.Copy(data, 0, frame, 4, data.Length);
            frame[frame.Length - 1] = Bcc(frame);
            try
            {
                Send(frame);
                // Bytes before the head, such as the padding of an earlier report, are skipped.
                while (ReadByte() != Head)
                {
                }
                byte[] answer = new byte[4];
                answer[0] = Head;
                Receive(answer, 1);
                Array.Resize(ref answer, 5 + ((answer[2] << 8) | answer[3]));
                Receive(answer, 4);
                if (answer[1] != cmd || answer[answer.Length - 1] != Bcc(answer)
                    || answer.Length != 6 + answerLength || answer[4] != 0)
                {
                    return null;
                }
                byte[] result = new byte[answerLength];
                Array.Copy(answer, 5, result, 0, answerLength);
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// XOR of every byte after the head up to the last one, which holds the BCC.
        /// </summary>
        private static byte Bcc(byte[] frame)
        {
            byte bcc = 0;
            for (int i = 1; i < frame.Length - 1; i++)
            {
                bcc ^= frame[i];
            }
            return bcc;
        }

        private static void Send(byte[] frame)
        {
            if (serial != null)
            {
                serial.DiscardInBuffer();
                serial.Write(frame, 0, frame.Length);
                return;
            }
            reportLength = 0;
            reportPosition = 0;
            // Each report is written as report id 0 followed by 64 bytes, zero-padded.
            for (int i = 0; i < frame.Length; i += ReportSize)
            {
                byte[] output = new byte[ReportSize + 1];
                Array.Copy(frame, i, output, 1, Math.Min(ReportSize, frame.Length - i));
                hid.Write(output, 0, output.Length);
            }
            hid.Flush();
        }

        private static void Receive(byte[] buffer, int from)
        {
            for (int i = from; i < buffer.Length; i++)
            {
                buffer[i] = ReadByte();
            }
        }

        /// <summary>
        /// Throws TimeoutException when the reader sends nothing for Timeout milliseconds.
        /// </summary>
        private static byte ReadByte()
        {
            if (serial != null)
            {
                return (byte)serial.ReadByte();
            }
            if (reportPosition == reportLength)
            {
                PollFd[] fds = { new PollFd { fd = (int)hid.SafeFileHandle.DangerousGetHandle(), events = PollIn } };
                if (poll(fds, 1, Timeout) <= 0)
                {
                    throw new TimeoutException();
                }
                reportLength = hid.Read(report, 0, ReportSize);
                reportPosition = 0;
                if (reportLength <= 0)
                {
                    throw new IOException();
                }
            }
            return report[reportPosition++];
        }
    }
}
