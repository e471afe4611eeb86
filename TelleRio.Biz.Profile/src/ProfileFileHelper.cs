/*
 * Static helpers for copying profile files and for DES-encrypting or decrypting them. Strings are
 * turned into bytes and back with Encoding_Default, and the file-level methods use the default key
 * and IV fields. A file written with one key, IV and encoding can therefore only be read back with
 * the same three. DecryptFilesByDirPathWithDES applies DecryptFileWithDES to each file in a
 * directory that the item file naming rule marks as encrypted.
 */
using System;
using System.IO;
using System.Text;

using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Support.Functions;
using TelleRio.Support.Functions.Security;

namespace TelleRio.Biz.Profile
{
    public class ProfileFileHelper
    {
        /// <summary>
        /// EncryptFileWithDES and DecryptFileWithDES use this key and the IV below; changing either
        /// one makes files encrypted with the previous values unreadable by those methods.
        /// </summary>
        public static string Crypt_DES_DefaultKey = "CHANGEME";

        public static string Crypt_DES_DefaultIV = "CHANGEME";

        /// <summary>
        /// Used in both directions of string conversion, so it must match the encoding that was in
        /// effect when a file was written.
        /// </summary>
        public static Encoding Encoding_Default = Encoding.UTF8;

        public static void WriteToFile(Stream srcStream, string destFilePath)
        {
            // The using takes ownership of the caller's source stream and disposes it once the
            // copy ends; FileMode.Create truncates any existing destination.
            using (Stream srcProStream = srcStream)
            {
                using (Stream destStream = File.Open(destFilePath, FileMode.Create))
                {
                    StreamHelper.SaveToStreamFromStreamWithNotClose(srcStream, destStream);
                }
            }
        }

        /// <summary>
        /// NOTE: DES is a Symmetric Cryptography
        /// </summary>
        public static void WriteToFileFromStreamWithEncryptDES(
            Stream srcStream,
            string destFilePath,
            String des_key,
            String des_iv)
        {
            // The existing file is deleted first because FileMode.OpenOrCreate does not truncate;
            // a shorter new ciphertext would otherwise leave old bytes at the end.
            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }

            Stream destStream = File.Open(destFilePath, FileMode.OpenOrCreate);

            DES.EncryptToStreamFromStream(srcStream, destStream, des_key, des_iv);
        }

        public static void WriteToFileFromStringWithEncryptDES(
            string srcString,
            string destFilePath,
            String des_key,
            String des_iv)
        {
            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }

            Stream destStream = File.Open(destFilePath, FileMode.OpenOrCreate);

            MemoryStream srcMemoryStream = new MemoryStream(Encoding_Default.GetBytes(srcString));

            DES.EncryptToStreamFromStream(srcMemoryStream, destStream, des_key, des_iv);
        }

        public static void ReadToStreamFromFileWithDecryptDES(
            string srcFilePath,
            Stream destStream,
            String des_key,
            String des_iv)
        {
            Stream srcStream = File.Open(srcFilePath, FileMode.Open);

            DES.DecryptToStreamFromStream(srcStream, destStream, des_key, des_iv);
        }

        public static string ReadToStringFromFileWithDecryptDES(
            string srcFilePath,
            String des_key,
            String des_iv)
        {
            Stream srcStream = File.Open(srcFilePath, FileMode.Open);

            MemoryStream destMemoryStream = new MemoryStream();

            DES.DecryptToStreamFromStream(srcStream, destMemoryStream, des_key, des_iv);

            // Decryption goes to memory first so that the whole plaintext is decoded in one
            // GetString call, with the same encoding used when encrypting.
            return Encoding_Default.GetString(destMemoryStream.ToArray());
        }

        public static void EncryptFileWithDES(string srcFilePath, string destFilePath)
        {
            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }

            Stream srcStream = File.Open(srcFilePath, FileMode.Open);

            WriteToFileFromStreamWithEncryptDES(
                srcStream,
                destFilePath,
                ProfileFileHelper.Crypt_DES_DefaultKey,
                ProfileFileHelper.Crypt_DES_DefaultIV);
        }

        public static void DecryptFileWithDES(string srcFilePath, string destFilePath)
        {
            if (File.Exists(destFilePath))
            {
                File.Delete(destFilePath);
            }

            Stream destStream = File.Open(destFilePath, FileMode.OpenOrCreate);

            ReadToStreamFromFileWithDecryptDES(
                srcFilePath,
                destStream,
                ProfileFileHelper.Crypt_DES_DefaultKey,
                ProfileFileHelper.Crypt_DES_DefaultIV);
        }

        public static void DecryptFilesByDirPathWithDES(string srcDirPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(srcDirPath);

            foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
            { 
                // EnumerateFiles lists only the directory's top-level files. Each one that passes
                // IsEncryptFilePath is decrypted to the path that FormatDecryptFilePath derives
                // from its name.
                if (ItemFileNameCryptNaming.IsEncryptFilePath(fileInfo.FullName))
                {
                    DecryptFileWithDES(fileInfo.FullName, ItemFileNameCryptNaming.FormatDecryptFilePath(fileInfo.FullName));
                }
            }
        }
    }
}
