/*
 * Computes MD5 digests of strings or files and returns them as 32 uppercase hex characters. Both
 * public methods hash a byte array through MakeMD5. BitConverter's dash-separated output then has
 * its dashes removed.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TelleRio.Support.Functions.Security
{
    public class MD5
    {
        /// <summary>
        /// Hashes the UTF-8 bytes of the text. A null string throws when its bytes are taken.
        /// </summary>
        public static string EncryptMD5FromString(String original)
        {
            return BitConverter.ToString(
                         MakeMD5(UTF8Encoding.UTF8.GetBytes(original))
                     ).Replace("-", "");
        }  

        public static string EncryptMD5FromFile(string filePath)
        {
            // FileShare.ReadWrite lets the file be opened even while another process has it open
            // for writing.
            using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The whole file is copied into memory before hashing, so memory use grows
                    // with file size.
                    byte[] buffer = new byte[1024];
                    int len = 0;
                    while ((len = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        memoryStream.Write(buffer, 0, len);
                        memoryStream.Flush();
                    }
                    return BitConverter.ToString(MakeMD5(memoryStream.ToArray())).Replace("-", "");
                }
            }
        }

        /// <summary>
        /// A new provider is created for each call and is not disposed here.
        /// </summary>
        private static byte[] MakeMD5(byte[] original)
        {
            MD5CryptoServiceProvider alg = new MD5CryptoServiceProvider();
            return alg.ComputeHash(original);
        }
    }
}
