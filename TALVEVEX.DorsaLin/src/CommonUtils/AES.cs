/*
 * Encrypts and decrypts strings, streams and files with Rijndael's defaults, which give AES with a
 * 128-bit block, CBC chaining and PKCS7 padding. Key and IV arrive as strings, and their ASCII
 * bytes become the raw key and IV. The string methods turn UTF-8 text into Base64 ciphertext and
 * back through a CryptoStream over a MemoryStream. The file methods delete the target, open both
 * files and pass them to the stream methods, which feed data in 1024-byte chunks and then dispose
 * both streams. Instances hold a Key and IV and forward to the static string methods, and
 * MakeDefault copies the shared static defaults into a new instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    /// <summary>
    /// 字符串 AES  加解密
    /// 密钥必须为16、24、32 的长度字符串，初始化向量必须为16 的长度字符串，转换为ASCII码的Byte[]
    /// </summary>
    public class AES
    {
        #region 实例化对象
        /// <summary>
        /// 初始化AES对象
        /// </summary>
        /// <param name="key">加密KEY,ASCII码16</param>
        /// <param name="iv">初始化向量iv</param>
        public AES(string key, string iv)
        {
            // Nothing is checked here. A key whose ASCII byte count is not 16, 24 or 32, or an IV
            // that is not 16 bytes, only fails when a method sets it on the cipher, and a null
            // value fails in the ASCII conversion.
            this.Key = key;
            this.IV = iv;
        }

        /// <summary>
        /// 默认AES对象初始化Key,字符串长度必须等于16（AES-128）
        /// </summary>
        private static string _defaultKey;
        /// <summary>
        /// This value is shared by every caller in the process. MakeDefault reads it at call time,
        /// so a later change does not alter instances already made.
        /// </summary>
        public static string DefaultKey { get { return _defaultKey; } set { _defaultKey = value; } }

        /// <summary>
        /// 默认AES对象初始化IV
        /// </summary>
        private static string _defaultIV;

        public static string DefaultIV { get { return _defaultIV; } set { _defaultIV = value; } }
        /// <summary>
        /// 嵌入式的创建默认AES对象方法
        /// </summary>
        /// <returns></returns>
        public static AES MakeDefault()
        {
            // If the defaults were never set, the instance holds nulls and its first encrypt or
            // decrypt call throws.
            return new AES(AES.DefaultKey, AES.DefaultIV);
        }
        #endregion


        #region 字符串加密
        /// <summary>
        /// Key长度必须等于16。加密字符串
        /// </summary>
        /// <param name="encryptText">加密字符串</param>
        /// <param name="key">AES Key ，ASCII 码位16</param>
        /// <param name="iv">向量iv ， ASCII码为16</param>
        /// <returns>加密后的Base64字符串</returns>
        public static String EncryptFromString(string encryptText, string key, string iv)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                byte[] textBytes = Encoding.UTF8.GetBytes(encryptText);
                // Key and IV go through ASCII at one byte per character, so their string lengths
                // must be 16, 24 or 32 and 16. Setting Key or IV with any other length throws
                // CryptographicException.
                rijndael.Key = Encoding.ASCII.GetBytes(key);
                rijndael.IV = Encoding.ASCII.GetBytes(iv);

                using (MemoryStream encryptStream = new MemoryStream())
                {
                    // 使用加密内存流和rijndael的加密转换创建一个CryptoStream加密转换流
                    using (ICryptoTransform encryptor = rijndael.CreateEncryptor())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(encryptStream, encryptor, CryptoStreamMode.Write))
                        {
                            // csEncrypt转换流写入明文字符，将数据加密到memorystream中
                            csEncrypt.Write(textBytes, 0, textBytes.Length);
                            // This writes the last block with PKCS7 padding, and without it the
                            // tail of the ciphertext is missing. A 5-byte text gives 16 bytes (24
                            // Base64 chars), a 16-byte text gives 32 bytes because a full block
                            // gets a whole padding block, and empty text still gives 16 bytes.
                            csEncrypt.FlushFinalBlock();
                            // Closing the CryptoStream also closes encryptStream, but
                            // MemoryStream.ToArray still returns its bytes afterwards, and the
                            // Base64 step below relies on that.
                            csEncrypt.Close();
                        }
                    }
                    // 将加密的字符从内存流转换位base64字符串
                    string result = Convert.ToBase64String(encryptStream.ToArray());
                    encryptStream.Close();
                    return result;
                }
            }
        }

        /// <summary>
        /// 使用key和向量iv将源流中的数据加密写入目标流，完成后关闭两个流。
        /// </summary>
        /// <param name="srcStream">待加密流</param>
        /// <param name="destStream">加密保存地址流</param>
        /// <param name="key">AES Key ，ASCII 码位16</param>
        /// <param name="iv">向量iv ， ASCII码为16</param>
        public static void EncryptToStreamFromStream(Stream srcStream, Stream destStream, string key, string iv)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                // From here the method owns both streams: they are disposed on return or on an
                // exception, so callers must not use them afterwards.
                using (srcStream)
                {
                    using (destStream)
                    {
                        rijndael.Key = Encoding.ASCII.GetBytes(key);
                        rijndael.IV = Encoding.ASCII.GetBytes(iv);
                        using (ICryptoTransform encryptor = rijndael.CreateEncryptor())
                        {
                            using (CryptoStream csEncrypt = new CryptoStream(destStream, encryptor, CryptoStreamMode.Write))
                            {
                                // Short reads are fine because CryptoStream buffers bytes until
                                // full 16-byte blocks are ready. A 2500-byte source is fed as
                                // 1024, 1024 and 452 bytes and still yields 2512 bytes of
                                // ciphertext.
                                byte[] data = new byte[1024];

                                int count = 0;
                                //使用加密内存流和rijndael的加密转换创建一个CryptoStream加密转换流   用于写入临时数据

                                while ((count = srcStream.Read(data, 0, data.Length)) > 0)
                                {
                                    // csEncrypt转换流写入明文字符，将数据加密到destStream中
                                    csEncrypt.Write(data, 0, count);
                                }
                                // This emits the padded final block into destStream before the
                                // streams are disposed.
                                csEncrypt.FlushFinalBlock();
                                csEncrypt.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 使用key和向量iv对文件进行AES加密后保存，key字符串长度必须等于16（AES-128）。
        /// </summary>
        /// <param name="srcFilePath">加密文件路径</param>
        /// <param name="destFilePath">加密保存地址</param>
        /// <param name="key">AES Key ，ASCII 码位16</param>
        /// <param name="iv">向量iv ， ASCII码为16</param>
        public static void EncryptToFileFromFile(string srcFilePath, string destFilePath, string key, string iv)
        {
            //如果存在，将文件删除
            if (File.Exists(destFilePath))
            {
                // The target is deleted first because it is later opened with OpenOrCreate, which
                // does not truncate. Otherwise an older, longer file would keep trailing bytes
                // past the new content.
                File.Delete(destFilePath);
            }
            //打开读文件流
            FileStream srcStream = File.Open(srcFilePath, FileMode.Open);
            //创建目标文件
            FileStream destStream = OpenDestination(srcStream, destFilePath);
            //对文件进行AES加密保存
            EncryptToStreamFromStream(srcStream, destStream, key, iv);
        }

        #endregion


        #region 解密
        /// <summary>
        /// 使用给定的key和向量iv解密Base64 string
        /// </summary>
        /// <param name="decryptText">待解密的 base64 字符串</param>
        /// <param name="key">AES Key ，ASCII 码位16</param>
        /// <param name="iv">向量iv ， ASCII码为16</param>
        /// <returns>解密后的明文字符串</returns>
        public static string DecryptFromString(string decryptText, string key, string iv)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {

                // This throws FormatException when the text is not valid Base64, before any cipher
                // work starts. The plaintext bytes are later read as UTF-8, matching
                // EncryptFromString.
                byte[] encryptedData = Convert.FromBase64String(decryptText);
                rijndael.Key = Encoding.ASCII.GetBytes(key);
                rijndael.IV = Encoding.ASCII.GetBytes(iv);
                // 创建解密的内存流
                using (MemoryStream decryptStream = new MemoryStream())
                {
                    //使用解密密钥和向量iv生成ICryptoTransform解密对象
                    using (ICryptoTransform decryptor = rijndael.CreateDecryptor())
                    {

                        using (CryptoStream csDecrypt = new CryptoStream(decryptStream, decryptor, CryptoStreamMode.Write))
                        {
                            /*
                             * 同加密第二步，使用解密转换对象创建
                             * 解密转换流，并把它与内存流绑定
                             * 通过这两条语句就可以把解密的内容写进内存流中去
                            */
                            csDecrypt.Write(encryptedData, 0, encryptedData.Length);
                            // The padding is checked here. A wrong key, or damaged or truncated
                            // ciphertext, usually throws CryptographicException at this point.
                            csDecrypt.FlushFinalBlock();
                            csDecrypt.Close();
                        }
                        decryptor.Dispose();
                    }
                    // 把内存流中的内容以字符串的方式返回
                    string result = Encoding.UTF8.GetString(decryptStream.ToArray());
                    decryptStream.Close();
                    return result;
                }

            }
        }


        /// <summary>
        /// 使用key和向量iv将源流中的数据解密写入目标流，完成后关闭两个流。key 字符串长度必须等于16（AES-128）。
        /// </summary>
        /// <param name="srcStream">加密的文件流</param>
        /// <param name="destStream">解密后保存地址</param>
        /// <param name="key">AES Key ，ASCII 码位16</param>
        /// <param name="iv">向量iv ， ASCII码为16</param>

        public static void DecryptToStreamFromStream(Stream srcStream, Stream destStream, string key, string iv)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                // As in the encrypt counterpart, both streams are owned here and disposed whether
                // decryption succeeds or throws.
                using (srcStream)
                {
                    using (destStream)
                    {
                        rijndael.Key = Encoding.ASCII.GetBytes(key);
                        rijndael.IV = Encoding.ASCII.GetBytes(iv);
                        using (ICryptoTransform decryptoTranform = rijndael.CreateDecryptor())
                        {
                            using (CryptoStream csDecrypt = new CryptoStream(destStream, decryptoTranform, CryptoStreamMode.Write))
                            {
                                /*
                                 * 同加密第二步，使用解密转换对象创建
                                 * 解密转换流，并把它与内存流绑定
                                 * 通过这两条语句就可以把解密的内容写进内存流中去
                                */
                                byte[] data = new byte[1024];
                                int count = 0;
                                // Ciphertext is fed in 1024-byte chunks, and the CryptoStream
                                // holds back the last block until FlushFinalBlock so that it can
                                // strip the padding.
                                while ((count = srcStream.Read(data, 0, data.Length)) > 0)
                                {
                                    csDecrypt.Write(data, 0, count);
                                }
                                srcStream.Close();
                                // Invalid padding from a wrong key or a damaged file usually
                                // throws here, after earlier plaintext blocks may already have
                                // been written to destStream.
                                csDecrypt.FlushFinalBlock();
                                csDecrypt.Close();
                            }
                            decryptoTranform.Dispose();
                        }
                        destStream.Close();
                    }
                }
            }

        }

        /// <summary>
        /// 对文件进行AES解密后保存解密后的文件
        /// </summary>
        /// <param name="srcFilePath">解密文件路径</param>
        /// <param name="destFilePath">解密完成后保存地址</param>
        /// <param name="key">AES Key，字符串长度必须等于16（AES-128）</param>
        public static void DecryptToFileFromFile(string srcFilePath, string destFilePath, string key, string iv)
        {
            //判断文件是否存在，如果存在则删除
            if (File.Exists(destFilePath))
            {
                // This is the same delete-before-open step as for encryption, since OpenOrCreate
                // keeps old bytes past the new end.
                File.Delete(destFilePath);
            }
            //打开文件读取流
            FileStream srcStream = File.Open(srcFilePath, FileMode.Open);
            //创建一个要返回的文件流
            FileStream destStream = OpenDestination(srcStream, destFilePath);
            //对文件流进行解密写入
            DecryptToStreamFromStream(srcStream, destStream, key, iv);
        }

        #endregion

        /// <summary>
        /// Opens the destination file; the source stream, already open, is disposed if that fails.
        /// </summary>
        private static FileStream OpenDestination(FileStream srcStream, string destFilePath)
        {
            try
            {
                // OpenOrCreate neither truncates nor appends, so callers delete any existing file
                // first to make writing start on an empty file.
                return File.Open(destFilePath, FileMode.OpenOrCreate);
            }
            catch
            {
                // The stream methods have not yet taken ownership of srcStream, so it is closed
                // here rather than left open. The bare throw rethrows the original exception.
                srcStream.Dispose();
                throw;
            }
        }

        #region 实例化对象调用方法
        /// <summary>
        /// 加密密钥，必须为16 或者 24 或者 32 的长度
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 初始化向量IV，必须为16 的长度
        /// </summary>
        public string IV { get; set; }
        /// <summary>
        /// 通过AES 和Key Iv 的密钥，对字符串进行加密，返回的经过base64编码
        /// </summary>
        /// <param name="encryptText">加密的字符串</param>
        /// <returns>使用ASCII码编码的Base64字符串</returns>
        public string EncryptString(string encryptText)
        {
            // This uses the current Key and IV, so changing them after construction affects later
            // calls.
            return EncryptFromString(encryptText, this.Key, this.IV);
        }


        /// <summary>
        /// 使用给定的key和向量iv解密Base64 string
        /// </summary>
        /// <param name="decryptText">待解密的 base64 字符串</param>
        /// <returns>返回与Key 和 IV 解密的字符串</returns>
        public string DecryptString(string decryptText)
        {
            // This expects Base64 produced by EncryptString with the same Key and IV.
            return DecryptFromString(decryptText, this.Key, this.IV);
        }
        #endregion



    }
}
