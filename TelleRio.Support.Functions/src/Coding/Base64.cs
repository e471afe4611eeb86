/*
 * Converts text to and from Base64, using UTF-8 for the bytes, so Base64Decode(Base64Encode(s))
 * gives back s. Both methods wrap any failure, including a null argument, in a plain Exception
 * whose message is the method label followed directly by the inner message.
 */
using System;
using System.Text;


namespace TelleRio.Support.Functions.Coding
{
    public class Base64
    {
        //编码
        public static string Base64Encode(string data)
        {
            try
            {
                byte[] encbuff = new byte[data.Length];
                encbuff = System.Text.Encoding.UTF8.GetBytes(data);
                return Convert.ToBase64String(encbuff);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        //解码
        public static string Base64Decode(string data)
        {
            try
            {
                UTF8Encoding encoder = new UTF8Encoding();
                Decoder utf8Decode = encoder.GetDecoder();
                // Malformed Base64 throws FormatException here. Bytes that are not valid UTF-8
                // become replacement characters instead of failing, because this decoder does not
                // throw on invalid bytes.
                byte[] decbuff = Convert.FromBase64String(data);
                int charCount = utf8Decode.GetCharCount(decbuff, 0, decbuff.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(decbuff, 0, decbuff.Length, decoded_char, 0);
                return new String(decoded_char);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Decode" + ex.Message);
            }
        }
    }
}
