/*
 * Converts between strings and fixed-size char or byte buffers, encoding bytes as UTF-16 and
 * padding unused space with zeros.
 */
using System;
using System.Linq;
using System.Text;

namespace TelleRio.Support.Packaging.Util
{
    public class StringHelper
    {
        public static string CharsToString(char[] chars)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in chars)
            {
                // Stops at the first '\0', so padding after the text is dropped.
                if (c == '\x0000')
                    return sb.ToString();
                sb.Append(c);
            }

            return sb.ToString();
        }

        public static string BytesToString(byte[] bytes)
        {
            // Unlike CharsToString this keeps trailing zero bytes, which decode to '\0'
            // characters.
            return UnicodeEncoding.Unicode.GetString(bytes);
        } 

        public static void SetChars(char[] chars, string parameter)
        {
            // A parameter longer than the buffer throws; a shorter one is copied and the rest
            // zero-filled, so the whole buffer is rewritten.
            if (chars.Length < parameter.Length)
                throw new ArgumentOutOfRangeException();

            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (i < parameter.Length) ? parameter[i] : '\x0000';
            }
        }

        public static void SetChars(char[] chars, char[] parameter)
        {
            if (chars.Length < parameter.Length)
                throw new ArgumentOutOfRangeException();

            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (i < parameter.Length) ? parameter[i] : '\x0000';
            }
        }

        public static void SetBytes(byte[] bytes, string parameter)
        {
            // UTF-16 takes two bytes per character, so the target needs at least twice the string
            // length.
            byte[] parameterBytes = UnicodeEncoding.Unicode.GetBytes(parameter);
            StringHelper.SetBytes(bytes, parameterBytes);
        }

        public static void SetBytes(byte[] bytes, byte[] parameter)
        {
            if (bytes.Length < parameter.Length)
                throw new ArgumentOutOfRangeException();

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (i < parameter.Length) ? parameter[i] : (byte)0;
            }
        }

        public static byte[] ConvertToBytes(string parameter, int maxLength)
        {
        	byte[] paramBytes = UnicodeEncoding.Unicode.GetBytes(parameter);	
        	byte[] bytes = new byte[maxLength];

            // Copies at most maxLength bytes and truncates without error; e.g. 'abc' (6 bytes)
            // with maxLength 4 keeps only the bytes of 'ab'.
            for (int idx = 0; idx < Math.Min(paramBytes.Length, maxLength); idx++)
            {
                bytes[idx] = paramBytes[idx];
            }

            return bytes;
        }
    }
}
