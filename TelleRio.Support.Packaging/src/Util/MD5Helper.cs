/*
 * Computes MD5 hashes as lowercase hexadecimal text; these hashes serve as segment and package
 * check values.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace TelleRio.Support.Packaging.Util
{
    public class MD5Helper
    {
        public static string GetMD5(byte[] bytes)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                // Compute the hash of the input bytes.
                byte[] data = md5Hash.ComputeHash(bytes);
                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                StringBuilder sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < data.Length; i++)
                {
                    // "x2" gives two lowercase digits per byte, so the result is always 32
                    // characters long.
                    sBuilder.Append(data[i].ToString("x2"));
                }

                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
        }

        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of the string (Encoding.Unicode), so "ab" is
        /// hashed as four bytes and the result differs from a hash of the same text in UTF-8.
        /// </summary>
        public static string GetMD5(string s)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                return GetMD5(Encoding.Unicode.GetBytes(s));
            }
        }

    }
}
