using System;
using System.Linq;
using System.Text;
using UCIS.Util;
using System.Net;

namespace ARClient
{
    /// <summary>
    /// Functions, interfaces and structures used by MARC.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Converts bytes into its hexadecimal string representation, suitable for URLs.
        /// </summary>
        /// <param name="bytes">Array of bytes to encode.</param>
        /// <returns>Hexadecimal string representation.</returns>
        public static string bin2hex(byte[] bytes)
        {
            StringBuilder txt = new StringBuilder();
            foreach (byte b in bytes) txt.Append(b.ToString("x2"));
            return txt.ToString();
        }

        /// <summary>
        /// Converts a hexadecimal string into the sequence of bytes it represents.
        /// </summary>
        /// <param name="hex">Hexadecimal string representation.</param>
        /// <returns>Array of bytes decoded.</returns>
        public static byte[] hex2bin(string hex)
        {
            // An odd-length string is padded with a leading zero, so "abc" is read as 0a bc.
            // Returns null as soon as any pair is not hex.
            if (hex.Length % 2 != 0) hex = "0" + hex;
            byte[] ret = new byte[hex.Length / 2];
            for (int i = 0; i < ret.Length; i++)
                if (!byte.TryParse(hex.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber, null, out ret[i]))
                    return null;
            return ret;
        }

        /// <summary>
        /// Decodes a big-endian 32-bit integer value.
        /// </summary>
        /// <param name="data">Storage for integer.</param>
        /// <param name="i">Offset in bytes of encoded integer.</param>
        /// <returns>Decoded integer value.</returns>
        public static uint DecodeInt32BigEndian(byte[] data, int i)
        {
            // Bytes 01 02 03 04 decode to 0x01020304 = 16909060.
            return (uint)(data[i + 3] + 256 * (data[i + 2] + 256 * (data[i + 1] + 256 * data[i])));
        }

        /// <summary>
        /// Encodes an integer value into a big-endian encoding.
        /// </summary>
        /// <param name="v">Integer value to be encoded.</param>
        /// <returns>A four-byte representation of the integer, most significant byte at index 0.</returns>
        public static byte[] EncodeInt32BigEndian(uint v)
        {
            byte[] ret = new byte[4];
            uint b;
            b = v % 256; ret[3] = (byte)b; v >>= 8;
            b = v % 256; ret[2] = (byte)b; v >>= 8;
            b = v % 256; ret[1] = (byte)b; v >>= 8;
            b = v % 256; ret[0] = (byte)b;
            return ret;
        }

        /// <summary>
        /// Decodes a big-endian 16-bit integer value.
        /// </summary>
        /// <param name="data">Storage for integer.</param>
        /// <param name="i">Offset in bytes of encoded integer.</param>
        /// <returns>Decoded integer value.</returns>
        public static ushort DecodeInt16BigEndian(byte[] data, int i)
        {
            return (ushort)(data[i + 1] + 256 * data[i]);
        }

        /// <summary>
        /// Encodes an integer value into a big-endian encoding.
        /// </summary>
        /// <param name="v">Integer value to be encoded.</param>
        /// <returns>A two-byte representation of the integer, most significant byte at index 0.</returns>
        public static byte[] EncodeInt16BigEndian(ushort v)
        {
            byte[] ret = new byte[2];
            int b;
            b = v % 256; ret[1] = (byte)b; v >>= 8;
            b = v % 256; ret[0] = (byte)b;
            return ret;
        }

        public static uint ToBigEndian(uint value)
        {
            if (!BitConverter.IsLittleEndian) return value;
            // Swaps bytes on little-endian hosts only: 0x01020304 becomes 0x04030201.
            return ((value >> 24) & 0xffu) | ((value >> 8) & 0xff00u) | ((value << 8) & 0xff0000u) | ((value << 24) & 0xff000000u);
        }

        public static uint FromBigEndian(uint value)
        {
            if (!BitConverter.IsLittleEndian) return value;
            return ((value >> 24) & 0xffu) | ((value >> 8) & 0xff00u) | ((value << 8) & 0xff0000u) | ((value << 24) & 0xff000000u);
        }

        /// <summary>
        /// Byte-wise order over the shared prefix. When one array is a prefix of the other, the
        /// result is b.Length - a.Length, so the longer array sorts first; callers that need this
        /// order depend on it.
        /// </summary>
        public static int CompareByteArrays(byte[] a, byte[] b)
        {
            for(int i = 0; i < Math.Min(b.Length, a.Length); i++)
            {
                if(b[i] != a[i]) return a[i] - b[i];
            }
            return b.Length - a.Length;
        }

        /// <summary>
        /// The first byte is the label type; when the length does not fit that type, the whole
        /// label is shown as hex.
        /// </summary>
        public static string GetNameForLabel(byte[] label)
        {
            if (label == null) return string.Empty;
            if (label.Length < 1) return string.Empty;
            switch (label[0])
            {
                case 0:
                    // key
                    if (label.Length == 33)
                        // display key in hexadecimal format
                        return "Key: " + Functions.bin2hex(label.Slice(1));
                    break;
                case (byte)ResourceType.IPv4Network:
                    if (label.Length == 6)
                        return "IPv4: " + label[1] + "." + label[2] + "." + label[3] + "." + label[4] + "/" + label[5];
                    break;
                case (byte)ResourceType.IPv6Network:
                    if (label.Length == 18)
                        return "IPv6: " + new IPAddress(label.Slice(1, 16)).ToString() + "/" + label[17];
                    break;
                case (byte)ResourceType.ASNumber:
                    if (label.Length == 5)
                        return "AS Number: " + Functions.DecodeInt32BigEndian(label, 1);
                    break;
                case (byte)ResourceType.DNSName:
                    // Domain labels may have any length, and the type byte alone gives "Domain: ".
                    return "Domain: " + Encoding.UTF8.GetString(label, 1, label.Length - 1);
            }
            return bin2hex(label);
        }
    }
}
