/*
 * Loads a mail-client data file from the candidate's work. The text is returned as-is when it
 * already reads as mail data; otherwise it is Base64-decoded first.
 */
using System;
using System.IO;
using System.Text;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    public class OeUtils
    {
        /// <summary>
        /// 读取一个文件并进行base64解码，如果内容包含outlook和receive，则返回原字符串
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <returns></returns>
        public static string ReadFileBase64Decode(string srcFullFilePath)
        {
            UTF8Encoding encode = new UTF8Encoding();
            // A null or empty read is rejected here, so the Contains checks below never see null.
            string srcTxt = ReadFileUtils.ReadFileContent(srcFullFilePath,encode); //读取源文件
            if (string.IsNullOrEmpty(srcTxt))
            {
                throw new Exception("考生OE文件为空!");
            }

            // The text must contain both words, in any letter case, for it to be taken as plain
            // text. A file with only one of them goes on to Base64 decoding.
            if (!string.IsNullOrEmpty(srcTxt)&&srcTxt.ToLower().Contains("outlook")&&srcTxt.ToLower().Contains("receive"))
            {
                return srcTxt;
            }

            // The file is read a second time as raw bytes, which are turned into the Base64 text
            // to decode.
            try
            {
                using (FileStream fileStrram = File.OpenRead(srcFullFilePath))
                {
                    using (BinaryReader sr = new BinaryReader(fileStrram, Encoding.UTF8))
                    {
                        string body = Encoding.UTF8.GetString(sr.ReadBytes((int)fileStrram.Length));
                        sr.Close();
                        fileStrram.Close();

                        // The decoded bytes are turned back into UTF-8 characters. GetCharCount
                        // sizes the buffer exactly, so GetChars fills it completely.
                        Decoder decoder = encode.GetDecoder();
                        byte[] todecode_byte = Convert.FromBase64String(body);
                        int charCount = decoder.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                        char[] decoded_char = new char[charCount];
                        decoder.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                        return new String(decoded_char);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or decode failure, including text that is not valid Base64, is reported
                // with its message prefixed by "Base64Decode:".
                throw new Exception("Base64Decode:" + ex.Message);
            }
        }
    }
}
