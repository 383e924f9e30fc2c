/*
 * Helpers that move data between hexadecimal text and bytes. They check that a string holds only
 * hex or decimal digits, split hex text into space-separated pairs, parse two-character pairs into
 * bytes and format bytes back as uppercase hex. The Unicode pair chains Encoding.Unicode (UTF-16
 * little-endian) with the byte and hex converters, so each character becomes four hex digits: "A"
 * gives "4100".
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace UHF_Reader.Tools
{
    class DataTools
    {
        /// <summary>
        /// Each character is upper-cased and tested against 0-9 or A-F, and the first other
        /// character stops the loop with false, so "1a" is true and "1G" is false. An empty string
        /// never enters the loop and returns false.
        /// </summary>
        public static bool CheckDigit(string dataStr)
        {
            int i;
            bool bCheckOK = false;
            char[] testch = dataStr.ToUpper().ToCharArray();
            for (i = 0; i < testch.Length; i++)
            {
                if ((Regex.IsMatch(testch[i].ToString(), @"[0-9]")) || (Regex.IsMatch(testch[i].ToString(), "[A-F]")))
                {
                    bCheckOK = true;
                }
                else
                {
                    bCheckOK = false;
                    break;
                }
            }
            return bCheckOK;
        }
        /// <summary>
        /// 检测一个字符串中的字符是否均为数字，都为数字则返回真
        /// </summary>
        /// <param name="dataStr">字符串</param>
        /// <returns>
        ///     true    都为数字
        ///     false   不全为数字
        /// </returns>
        public static bool CheckDecimal(string dataStr)
        {
            int i;
            bool bCheckOK = false;
            char[] testch = dataStr.ToUpper().ToCharArray();
            // As with CheckDigit, bCheckOK starts false, so an empty string returns false and the
            // first non-digit ends the scan.
            for (i = 0; i < testch.Length; i++)
            {
                if ((Regex.IsMatch(testch[i].ToString(), @"[0-9]")))
                {
                    bCheckOK = true;
                }
                else
                {
                    bCheckOK = false;
                    break;
                }
            }
            return bCheckOK;
        }
        /// <summary>
        /// 在一个字符串中每2个字符后添加空格
        /// </summary>
        /// <param name="InputStr">输入字符串</param>
        /// <returns>
        ///     string  返回转换字符串
        /// </returns>
        public static string StringAddPlace(string InputStr)
        {
            if (InputStr.Length == 0)
                return "";

            int len,i;
            string ConvertStr = "";
            string temp;
            // Integer division drops a trailing odd character, and every pair, the last included,
            // is followed by a space: "ABCD" gives "AB CD " and "ABC" gives "AB ".
            len = InputStr.Length / 2;
            for(i = 0;i<len;i++)
            {
                temp = InputStr.Substring(2 * i, 2);
                ConvertStr = ConvertStr + temp + " ";
            }
            return ConvertStr;
        }

        /// <summary>
        /// 将字符串以2倍的长度转换为16进制数据,每2字符转换为，1个16进制字节
        /// </summary>
        /// <param name="InputStr">输入字符串</param>
        /// <param name="OutPutByte">输出字节数组</param>
        public static void HexStringToBytes(string InputStr,  byte[] OutPutByte)
        {
            if (InputStr.Length == 0)
                return ;
            // The caller allocates OutPutByte, which needs at least half the input length. An odd
            // last character is ignored, and a non-hex pair makes Convert.ToByte throw.
            for (int i = 0; i < (InputStr.Length /2); i++)
            {
                OutPutByte[i] = Convert.ToByte(InputStr.Substring(i * 2, 2), 16);
            }
        }

        /// <summary>
        /// 将两个16进制字符串转换为1个byte
        /// </summary>
        public static byte HexStringToByte(string InputStr)
        {
            // Any length other than two returns 0, which cannot be told apart from a parsed "00".
            if (InputStr.Length != 2) 
                return 0;
            return Convert.ToByte(InputStr, 16);
        }

        /// <summary>
        /// 将字节数组转换为16进制字符串
        /// </summary>
        /// <param name="ConvertLen">转换字节数</param>
        public static string BytesToHexString(byte[] InPutByte,int ConvertLen)
        {
            string OutPutStr = "";
            try
            {
                for (int i = 0; i < ConvertLen; i++)
                {
                    // The high nibble and then the low nibble each become one hex digit, so 0x0A
                    // gives "0" and "a", which becomes "0A" after ToUpper.
                    OutPutStr += Convert.ToString((InPutByte[i] >> 4), 16);
                    OutPutStr += Convert.ToString((InPutByte[i] & 0xf), 16);
                }
                return OutPutStr.ToUpper();
            }
            catch(Exception)
            {
                // A ConvertLen larger than the array throws inside the loop, and the partial
                // output is discarded in favour of an empty string.
                return "";
            }
        }

        /// <summary>
        /// 将一个byte值转换为字符串
        /// </summary>
        /// <param name="InputByte">输入字节</param>
        /// <returns>string类型</returns>
        public static string ByteToHexString(byte InputByte)
        {
            string OutputStr = "";
            try
            {
                OutputStr += Convert.ToString((InputByte >> 4), 16);
                OutputStr += Convert.ToString((InputByte & 0xf), 16);
                return OutputStr.ToUpper();
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// 字符串转换为UNICODE 16 进制型式
        /// </summary>
        public static string HanziToUnicodeHexString(string hanziStr)
        {
            // Each UTF-16 code unit gives two bytes with the low byte first: "AB" gives bytes 41
            // 00 42 00 and so "41004200".
            byte[] unicode = Encoding.Unicode.GetBytes(hanziStr);
            return BytesToHexString(unicode, unicode.Length);
        }

        public static string UnicodeHexStringToHanzi(string unicodehexStr)
        {
            // The array holds half the hex length, matching what HexStringToBytes fills, so an odd
            // trailing digit is dropped.
            byte[] hanzi = new byte[unicodehexStr.Length / 2];
            HexStringToBytes(unicodehexStr, hanzi);
            // The bytes are decoded as little-endian UTF-16, the reverse of
            // HanziToUnicodeHexString: "4100" gives "A".
            return Encoding.Unicode.GetString(hanzi);
        }
    }
}
