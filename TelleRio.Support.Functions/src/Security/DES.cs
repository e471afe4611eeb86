/*
 * Encrypts and decrypts strings, streams and files with DES, using keys and IVs given as text. The
 * static methods do the work. A string round-trip goes through UTF-8 and Base64, and the stream
 * methods copy in 1024-byte chunks through a CryptoStream. The file methods open both files and
 * hand off to the stream methods, which dispose both streams. An instance holds a key and IV so
 * its EncryptString and DecryptString calls reuse the same pair. MakeDefault copies the
 * process-wide static defaults into a new instance at the moment of the call.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TelleRio.Support.Functions.Security
{
    /// <summary>
    /// 提供操作DES的类
    /// </summary>
    [Obsolete]
    public class DES
    {
        /// <summary>
        /// Stores the key and IV text as given; they are only checked when an encrypt or decrypt
        /// call converts them to bytes.
        /// </summary>
        public DES(string key, string iv)
        {
            this.Key = key;
            this.IV = iv;
        }
        #region 类的属性

        /// <summary>
        /// 默认的密钥
        /// </summary>
        private static string g_sDefaultKey;

        /// <summary>
        /// 默认的向量
        /// </summary>
        private static string g_sDefaultIV;

        /// <summary>
        /// 默认密钥
        /// </summary>
        public static string DefaultKey
        {
            // Static, so one default is shared by the whole process. Changing it does not affect
            // instances already made by MakeDefault.
            get { return DES.g_sDefaultKey; }
            set { DES.g_sDefaultKey = value; }
        }

        /// <summary>
        /// 默认向量
        /// </summary>
        public static string DefaultIV
        {
            // Shared process-wide like DefaultKey, and read only when MakeDefault runs.
            get { return DES.g_sDefaultIV; }
            set { DES.g_sDefaultIV = value; }
        }

        /// <summary>
        /// Copies the current defaults; later changes to DefaultKey or DefaultIV do not reach the
        /// returned instance.
        /// </summary>
        public static DES MakeDefault()
        {
            return new DES(DES.DefaultKey, DES.DefaultIV);
        }
        #endregion

        #region 有关加密的方法

        /// <summary>
        /// 将字符串加密
        /// </summary>
        /// <param name="encryptText">要加密的字符串</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">向量</param>
        /// <returns>经过Base64转换后的加密的字符串</returns>
        public static string EncryptFromString(string encryptText, string key, string iv)
        {
            // Uses the provider's default CBC mode with PKCS7 padding. For example, 5 bytes of
            // UTF-8 input become 8 ciphertext bytes and 12 Base64 characters, while exactly 8
            // input bytes gain a full padding block and become 16 bytes.
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray;
                inputByteArray = Encoding.UTF8.GetBytes(encryptText);//converts the string into byte array
                // Each character becomes one ASCII byte, and non-ASCII characters become '?'. DES
                // needs exactly 8 bytes for both key and IV, so any other length makes these
                // setters throw a CryptographicException.
                DES.Key = Encoding.ASCII.GetBytes(key);
                DES.IV = Encoding.ASCII.GetBytes(iv);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (var encryptor = DES.CreateEncryptor())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            cs.Write(inputByteArray, 0, inputByteArray.Length);
                            // Writes the padded final block into the memory stream; ms.ToArray()
                            // below needs it to hold the full ciphertext.
                            cs.FlushFinalBlock();
                            cs.Close();
                        }
                    }
                    string str = Convert.ToBase64String(ms.ToArray());
                    ms.Close();
                    return str;
                }
            }
        }

        /// <summary>
        /// 从流加密到另一个流
        /// </summary>
        /// <param name="srcStream">源流</param>
        /// <param name="destStream">目标流</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">向量</param>
        public static void EncryptToStreamFromStream(Stream srcStream, Stream destStream, string key, string iv)
        {
            // Both streams passed in are disposed on return, so callers cannot use them
            // afterwards.
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            {
                using (srcStream)
                {
                    using (destStream)
                    {
                        DES.Key = System.Text.Encoding.ASCII.GetBytes(key);
                        DES.IV = System.Text.Encoding.ASCII.GetBytes(iv);
                        using (var encryptor = DES.CreateEncryptor())
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(destStream, encryptor, CryptoStreamMode.Write))
                            {
                                // Reads the source in 1024-byte chunks, so input of any length
                                // streams through without being held in memory.
                                byte[] buffer = new byte[1024];
                                int count = 0;
                                while ((count = srcStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    cryptoStream.Write(buffer, 0, count);
                                }
                                // Pads and writes the last block to destStream before the using
                                // blocks close it.
                                cryptoStream.FlushFinalBlock();
                                cryptoStream.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从文件加密到另一个文件
        /// </summary>
        /// <param name="srcFilePath">源文件路径</param>
        /// <param name="destFilePath">目标文件路径</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">向量</param>
        public static void EncryptToFileFromFile(string srcFilePath, string destFilePath, string key, string iv)
        {
            // Deletes an existing destination so OpenOrCreate below starts from an empty file,
            // with no leftover bytes past the new end.
            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }

            FileStream fs = File.Open(srcFilePath, FileMode.Open);
            // If the destination cannot be opened, OpenDestination disposes the source stream
            // before rethrowing. Otherwise the stream method takes ownership of both.
            FileStream fd = OpenDestination(fs, destFilePath);
            EncryptToStreamFromStream(fs, fd, key, iv);
        }
        #endregion

        #region 解密的方法

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="decryptText">要解密的经过Base64转换后的字符串</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">向量</param>
        public static string DecryptFromString(string decryptText, string key, string iv)
        {
            // The key and IV must match the pair used to encrypt. A wrong pair or damaged data
            // usually produces invalid padding, which makes FlushFinalBlock throw.
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray;
                // Throws a FormatException if the text is not valid Base64.
                inputByteArray = Convert.FromBase64String(decryptText);
                DES.Key = Encoding.ASCII.GetBytes(key);
                DES.IV = Encoding.ASCII.GetBytes(iv);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (var decryptor = DES.CreateDecryptor())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, decryptor,
                        CryptoStreamMode.Write))
                        {
                            cs.Write(inputByteArray, 0, inputByteArray.Length);
                            cs.FlushFinalBlock();
                            cs.Close();
                        }
                    }
                    // Decodes the plaintext bytes as UTF-8, which matches the encoding
                    // EncryptFromString used.
                    string str = Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                    return str;
                }
            }
        }

        /// <summary>
        /// 从流解密到另一个流中
        /// </summary>
        /// <param name="srcStream">源流</param>
        /// <param name="destStream">目标流</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">向量</param>
        public static void DecryptToStreamFromStream(Stream srcStream, Stream destStream, string key, string iv)
        {
            // Same chunked copy as EncryptToStreamFromStream, but through a decryptor. Both
            // streams are disposed by the using blocks.
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            {
                using (srcStream)
                {
                    using (destStream)
                    {
                        DES.Key = System.Text.Encoding.ASCII.GetBytes(key);
                        DES.IV = System.Text.Encoding.ASCII.GetBytes(iv);
                        using (var decryptor = DES.CreateDecryptor())
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(destStream, decryptor, CryptoStreamMode.Write))
                            {
                                byte[] buffer = new byte[1024];
                                int count = 0;
                                while ((count = srcStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    cryptoStream.Write(buffer, 0, count);
                                }
                                // The source is fully read at this point, so closing it early does
                                // not affect the final block being flushed.
                                srcStream.Close();
                                cryptoStream.FlushFinalBlock();
                                cryptoStream.Close();
                            }
                        }
                        destStream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 从文件解密到另一个文件
        /// </summary>
        /// <param name="srcFilePath">源文件路径</param>
        /// <param name="destFilePath">目标文件路径</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">向量</param>
        public static void DecryptToFileFromFile(string srcFilePath, string destFilePath, string key, string iv)
        {
            // Same order as EncryptToFileFromFile: remove the old output, open the source, open
            // the destination, then stream.
            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }
            FileStream fs = File.Open(srcFilePath, FileMode.Open);
            FileStream fd = OpenDestination(fs, destFilePath);
            DecryptToStreamFromStream(fs, fd, key, iv);
        }
        #endregion

        /// <summary>
        /// Opens the destination file; the source stream, already open, is disposed if that fails.
        /// </summary>
        private static FileStream OpenDestination(FileStream srcStream, string destFilePath)
        {
            try
            {
                // With the file removed beforehand, OpenOrCreate creates a new file.
                return File.Open(destFilePath, FileMode.OpenOrCreate);
            }
            catch
            {
                // The source was opened by the caller, and no stream method owns it yet, so it is
                // disposed here before the exception propagates.
                srcStream.Dispose();
                throw;
            }
        }

        #region 不是静态的成员

        /// <summary>
        /// 密钥
        /// </summary>
        private string m_Key;

        /// <summary>
        /// 向量
        /// </summary>
        private string m_IV;

        /// <summary>
        /// 密钥
        /// </summary>
        public string Key
        {
            // Read by EncryptString and DecryptString on each call, so a change takes effect on
            // the next call.
            get { return m_Key; }
            set { m_Key = value; }
        }

        /// <summary>
        /// 向量
        /// </summary>
        public string IV
        {
            get { return m_IV; }
            set { m_IV = value; }
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="encryptText">要加密的字符串</param>
        /// <returns>加密后的Base64字符串</returns>
        public string EncryptString(string encryptText)
        {
            // Runs the static method with this instance's key and IV.
            return EncryptFromString(encryptText, this.Key, this.IV);
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="decryptText">要解密的经过Base64转换后的字符串</param>
        /// <returns>解密后的字符串</returns>
        public string DecryptString(string decryptText)
        {
            // Must use the same key and IV as the matching EncryptString call.
            return DecryptFromString(decryptText, this.Key, this.IV);
        }
        #endregion
    }
}
