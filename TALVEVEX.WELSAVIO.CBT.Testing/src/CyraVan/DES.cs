/*
 * Encrypts and decrypts with DES in CBC mode with PKCS7 padding, either on strings, whose
 * ciphertext is carried as Base64, or on streams and files copied in 2048-byte chunks. Keys and
 * IVs arrive as strings and become bytes through Encoding.Default, so each must encode to exactly
 * 8 bytes or the provider rejects it. The file methods open both files and hand off to the stream
 * methods. The parameterless string methods call the keyed ones with a fixed key and the first 8
 * characters of DefaultIV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TALVEVEX.WELSAVIO.CBT.Testing.CyraVan
{
    public class DES
    {
        /// <summary>
        /// Only its first 8 characters are used, as the IV of EncryptString and DecryptString.
        /// </summary>
        public static string DefaultIV;
        public static System.Text.Encoding Encoding_Default;

        static DES()
        {
            Encoding_Default = System.Text.Encoding.Default;
            DefaultIV = "344352154567347043234354338843426023345567922343";
        }

        /// <summary>
        /// Reverses EncryptFromString: the Base64 text is decoded, decrypted in CBC mode and its
        /// padding removed, so the key and IV must match those used to encrypt. Malformed Base64 or
        /// a wrong key usually makes the call throw.
        /// </summary>
        public static string DecryptFromString(string decryptText, string key, string iv)
        {
            byte[] sequence = Convert.FromBase64String(decryptText);
            PaddingMode padding = PaddingMode.PKCS7;
            CipherMode mode = CipherMode.CBC;
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            provider.Mode = mode;
            provider.Padding = padding;
            provider.Key = Encoding.Default.GetBytes(key);
            provider.IV = Encoding.Default.GetBytes(iv);
            ICryptoTransform transform = provider.CreateDecryptor();
            // Bytes become text with Encoding.Default, so non-ASCII text only round-trips when
            // both sides share that default.
            string str2 = Encoding.Default.GetString(transform.TransformFinalBlock(sequence, 0, sequence.Length));
            transform.Dispose();
            provider.Clear();
            return str2;
        }

        public static string DecryptString(string decryptText)
        {
            return DecryptFromString(decryptText, "CHANGEME", DefaultIV.Substring(0, 8));
        }

        /// <summary>
        /// File.Create truncates any existing destination, and the using blocks close both files
        /// even if decryption throws.
        /// </summary>
        public static void DecryptToFileFromFile(string srcFilePath, string destFilePath, string key, string iv)
        {
            using (FileStream srcStream = File.Open(srcFilePath, FileMode.Open))
            using (FileStream destStream = File.Create(destFilePath))
            {
                DecryptToStreamFromStream(srcStream, destStream, key, iv);
                srcStream.Close();
                destStream.Close();
            }
        }

        /// <summary>
        /// Mode and Padding stay at the provider defaults, CBC and PKCS7, so the output matches the
        /// string methods for the same key and IV.
        /// </summary>
        public static void DecryptToStreamFromStream(Stream srcStream, Stream destStream, string key, string iv)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            ICryptoTransform transform = provider.CreateDecryptor(Encoding.Default.GetBytes(key), Encoding.Default.GetBytes(iv));
            // Each read pulls ciphertext from srcStream and returns plaintext, and closing this
            // stream later also closes srcStream.
            CryptoStream stream = new CryptoStream(srcStream, transform, CryptoStreamMode.Read);
            byte[] buffer = new byte[0x800];
            for (int i = stream.Read(buffer, 0, 0x800); i > 0; i = stream.Read(buffer, 0, 0x800))
            {
                destStream.Write(buffer, 0, i);
            }
            stream.Close();
            provider.Clear();
        }

        /// <summary>
        /// Example: a 5-byte input is padded to one 8-byte block, which Base64 turns into 12
        /// characters.
        /// </summary>
        public static string EncryptFromString(string encryptText, string key, string iv)
        {
            byte[] bytes = Encoding.Default.GetBytes(encryptText);
            PaddingMode padding = PaddingMode.PKCS7;
            CipherMode mode = CipherMode.CBC;
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            provider.Mode = mode;
            provider.Padding = padding;
            provider.Key = Encoding.Default.GetBytes(key);
            provider.IV = Encoding.Default.GetBytes(iv);
            ICryptoTransform transform = provider.CreateEncryptor();
            string str = Convert.ToBase64String(transform.TransformFinalBlock(bytes, 0, bytes.Length));
            transform.Dispose();
            provider.Clear();
            return str;
        }

        public static string EncryptString(string encryptText)
        {
            return EncryptFromString(encryptText, "CHANGEME", DefaultIV.Substring(0, 8));
        }

        public static void EncryptToFileFromFile(string srcFilePath, string destFilePath, string key, string iv)
        {
            using (FileStream srcStream = File.Open(srcFilePath, FileMode.Open))
            using (FileStream destStream = File.Create(destFilePath))
            {
                EncryptToStreamFromStream(srcStream, destStream, key, iv);
                srcStream.Close();
                destStream.Close();
            }
        }

        public static void EncryptToStreamFromStream(Stream srcStream, Stream destStream, string key, string iv)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            ICryptoTransform transform = provider.CreateEncryptor(Encoding.Default.GetBytes(key), Encoding.Default.GetBytes(iv));
            // Writes pass through the transform into destStream, which this stream closes along
            // with itself.
            CryptoStream stream = new CryptoStream(destStream, transform, CryptoStreamMode.Write);
            byte[] buffer = new byte[0x800];
            for (int i = srcStream.Read(buffer, 0, 0x800); i > 0; i = srcStream.Read(buffer, 0, 0x800))
            {
                stream.Write(buffer, 0, i);
            }
            // Closing flushes the final padded block, and without it the ciphertext would be cut
            // short.
            stream.Close();
            provider.Clear();
        }
    }
}
