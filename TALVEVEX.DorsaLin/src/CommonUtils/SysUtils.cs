/*
 * Encrypts and decrypts scoring files, choosing the scheme by file extension. For .xml files, the
 * first QuestItem element is replaced by an XML Encryption EncryptedData element, using an AES key
 * made from the pwd constant. For .ini files, the whole text is AES-encrypted and stored after
 * CIPHER_PREFIX. Both decrypt paths first test whether the file already looks encrypted and return
 * plain content unchanged, so they accept either form. A separate helper kills processes by name.
 */
using System;
using System.Xml;
using System.Text;
using System.Linq;
using System.IO;
using System.Security.Cryptography;

using System.Security.Cryptography.Xml;
using System.Diagnostics;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    public class SysUtils
    {       
        /// <summary>
        /// Shared secret for both schemes: the XML path uses its UTF-16 bytes directly as the AES
        /// key, and the text path passes it to AES as both arguments, so changing it makes files
        /// written earlier unreadable.
        /// </summary>
        private const string pwd = "CHANGEME";
        /// <summary>
        /// Marker written in front of encrypted .ini text; a file counts as encrypted only when its
        /// text starts with it, and decryption strips exactly its length.
        /// </summary>
        private const string CIPHER_PREFIX = "!@#$%^&*";

        #region 杀进程
        /// <summary>
        /// Kills every running process whose name matches processName, given as GetProcessesByName
        /// expects it, without the .exe extension. The try wraps the whole loop, so the first
        /// failing Kill or Close silently ends it and any later processes in the array are left
        /// running.
        /// </summary>
        public static void KillProcess(string processName)
        {
            Process[] prs = Process.GetProcessesByName(processName);
            try
            {
                foreach (Process pr in prs)
                {
                    pr.Kill(); pr.Close();
                }
            }
            catch (Exception)
            { }
        }
        #endregion
      

        /// <summary>
        /// Loads the XML source, encrypts its first QuestItem element and saves the result as
        /// targetFileName under destPath, leaving the source file as it was. The key is the UTF-16
        /// bytes of pwd, two per character, so pwd must have 8, 12 or 16 characters to give a valid
        /// 128, 192 or 256 bit AES key; its 8 characters give 16 bytes, so Encrypt picks AES-128.
        /// XmlResolver is null, so loading fetches no external resources.
        /// </summary>
        public static void EncryptOfWelsavioScoringXmlFile(string srcFullFilePath, string destPath,
            string targetFileName)
        {
            using (RijndaelManaged key = new RijndaelManaged())
            {
                byte[] pwdByte = Encoding.Unicode.GetBytes(pwd);
                key.Key = pwdByte;

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.PreserveWhitespace = true;
                doc.Load(srcFullFilePath);
                Encrypt(doc, "QuestItem", key);
                doc.Save(Path.Combine(destPath,targetFileName));
            }
        }
        ///<param name="isDecrypt">未使用</param>
        public static XmlDocument DecryptOfWelsavioScoringXmlFile(string srcFullFilePath, int isDecrypt=0)
        {
            // Returns the document with its EncryptedData element decrypted back in place. When
            // isEncryptXmlFile finds no encryption markers, the file is loaded as it is, and on
            // that path PreserveWhitespace is left at its default.
            XmlDocument doc = new XmlDocument() ;
            doc.XmlResolver = null;

            if (!isEncryptXmlFile(srcFullFilePath))
            {
                doc.Load(srcFullFilePath);
                return doc;
            }
            // The key is created inside the try and cleared in the finally, so it is released even
            // when loading or Decrypt throws.
            RijndaelManaged key = null; ;
            try
            {
                key = new RijndaelManaged();
                byte[] pwdByte = Encoding.Unicode.GetBytes(pwd);
                key.Key = pwdByte;

                // Whitespace is preserved here as on the encrypt path, so the rest of the document
                // keeps its original layout.
                doc.PreserveWhitespace = true;
                doc.Load(srcFullFilePath);

                Decrypt(doc, key);
            }
            finally
            {
                if (key != null)
                    key.Clear();
            }

            return doc;
        }

        /// <summary>
        /// Reads the whole file as text and treats it as encrypted only when both the EncryptedData
        /// and CipherData names occur anywhere in it; this is a substring test, not an XML check,
        /// and it reads the file a second time before it is parsed.
        /// </summary>
        private static bool isEncryptXmlFile(string srcFullFilePath)
        {
            string xmlTxt = ReadFileUtils.ReadFileContent(srcFullFilePath);

            //>>加入对是否已经加密进行判断
            if (xmlTxt.Contains("EncryptedData") && xmlTxt.Contains("CipherData"))
                return true;
            return false;
        }

        /// <summary>
        /// Writes the encrypted form of an .ini file to destPath/targetFileName; a null encoding
        /// means UTF-8. A source that already starts with CIPHER_PREFIX is copied unchanged,
        /// overwriting any existing target, so running it twice does not encrypt twice.
        /// </summary>
        private static void EncryptOfWelsavioScoringFileStub(string srcFullFilePath, string destPath,
            string targetFileName, Encoding encoding)
        {
            if (encoding == null)
                encoding = Encoding.UTF8;

            if (isEncryptWelsavioScoringFileStub(srcFullFilePath, encoding))
            {
                File.Copy(srcFullFilePath, Path.Combine(destPath, targetFileName),true);
            }
            else
            {
                string txt = ReadFileUtils.ReadFileContent(srcFullFilePath, encoding);
                string encryTxt = EncryptWelsavioScoringTextStub(txt);

                ReadFileUtils.WriteFileContent(encryTxt, Path.Combine(destPath, targetFileName), encoding);
            }
        }

        /// <summary>
        /// Returns the plain text of an .ini file; unprefixed files come back as read, and prefixed
        /// ones go through DecryptWelsavioScoringTextStub. A null encoding means UTF-8.
        /// </summary>
        private static String DecryptOfWelsavioScoringFileStub(string srcFullFilePath, 
            Encoding encoding = null)
        {
            if (encoding == null)
                encoding = Encoding.UTF8;

            if (!isEncryptWelsavioScoringFileStub(srcFullFilePath, encoding))
            {
                return ReadFileUtils.ReadFileContent(srcFullFilePath, encoding);
            }
            else
            {
                return DecryptWelsavioScoringTextStub(ReadFileUtils.ReadFileContent(srcFullFilePath, encoding));
            }
        }

        /// <summary>
        /// True only when the text starts with CIPHER_PREFIX; the prefix found later in the text
        /// does not count.
        /// </summary>
        private static bool isEncryptWelsavioScoringFileStub(string srcFullFilePath, 
            Encoding encoding = null)
        {
            string txt = ReadFileUtils.ReadFileContent(srcFullFilePath, encoding);

            //加入对是否已经加密进行判断
            return txt.IndexOf(CIPHER_PREFIX) == 0;
        }

        /// <summary>
        /// Public entry point that picks the scheme by a case-insensitive extension test, so
        /// "A.XML" goes the XML way. Files that are neither .xml nor .ini are silently ignored, and
        /// the encoding only matters for .ini files.
        /// </summary>
        public static void EncryptOfWelsavioScoringFile(string srcFullFilePath, string destPath,
            string targetFileName, Encoding encoding = null)
        {
            if (encoding == null)
                encoding = Encoding.UTF8;

            if(srcFullFilePath.ToLower().EndsWith(".xml"))
            {
                EncryptOfWelsavioScoringXmlFile(srcFullFilePath,destPath,targetFileName);
            }
            else if(srcFullFilePath.ToLower().EndsWith(".ini"))
            {
                EncryptOfWelsavioScoringFileStub(srcFullFilePath,destPath,targetFileName,encoding);
            }
        }

        /// <summary>
        /// Mirror of the encrypt dispatch that returns text: the XML path returns the whole
        /// document's OuterXml after decryption, the .ini path returns the decrypted text, and any
        /// other extension returns an empty string. Because both helpers check for encryption
        /// first, plain files come back unchanged.
        /// </summary>
        public static string DecryptOfWelsavioScoringFile(string srcFullFilePath, 
            Encoding encoding = null)
        {
            if(encoding == null)
                encoding = Encoding.UTF8;

            if(srcFullFilePath.ToLower().EndsWith(".xml"))
            {
                XmlDocument xmldoc = DecryptOfWelsavioScoringXmlFile(srcFullFilePath,0);
                return xmldoc.OuterXml;
            }
            else if(srcFullFilePath.ToLower().EndsWith(".ini"))
            {
                return DecryptOfWelsavioScoringFileStub(srcFullFilePath,encoding);
            }

            return String.Empty;
        }

        #region 关于xml文件的加密和解密

        /// <summary>
        /// Encrypts only the first element with the given tag name, in document order, and swaps it
        /// for an EncryptedData element carrying the algorithm URL and the cipher bytes. Passing
        /// false to EncryptData and ReplaceElement encrypts and replaces the whole element, tag
        /// included. This matches the XmlEncElementUrl type set below and lets Decrypt restore the
        /// element whole.
        /// </summary>
        private static void Encrypt(XmlDocument Doc, string ElementName, SymmetricAlgorithm Key)
        {
            // Check the arguments.
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (ElementName == null)
                throw new ArgumentNullException("ElementToEncrypt");
            if (Key == null)
                throw new ArgumentNullException("Alg");
            /////////////////////////////////////////////////
            // Find the specified element in the XmlDocument
            // object and create a new XmlElemnt object.
            /////////////////////////////////////////////////
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementName)[0]
                as XmlElement;

            // Throw an XmlException if the element was not found.
            if (elementToEncrypt == null)
            {
                throw new XmlException("The specified element was not found");
            }
            

            //////////////////////////////////////////////////
            // Create a new instance of the EncryptedXml class 
            // and use it to encrypt the XmlElement with the 
            // symmetric key.
            //////////////////////////////////////////////////

            EncryptedXml eXml = new EncryptedXml();

            byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, Key, false);

            //////////////////////////////////////////////////
            // Construct an EncryptedData object and populate
            // it with the desired encryption information.
            //////////////////////////////////////////////////

            EncryptedData edElement = new EncryptedData();
            edElement.Type = EncryptedXml.XmlEncElementUrl;

            // Create an EncryptionMethod element so that the 
            // receiver knows which algorithm to use for decryption.
            // Determine what kind of algorithm is being used and
            // supply the appropriate URL to the EncryptionMethod element.

            string encryptionMethod = null;

            if (Key is TripleDES)
            {
                encryptionMethod = EncryptedXml.XmlEncTripleDESUrl;
            }
            else if (Key is DES)
            {
                encryptionMethod = EncryptedXml.XmlEncDESUrl;
            }
            // Rijndael keys are mapped by KeySize to the matching AES URL; a 16-byte key, as built
            // from pwd, has KeySize 128 and gives XmlEncAES128Url.
            if (Key is Rijndael)
            {
                switch (Key.KeySize)
                {
                    case 128:
                        encryptionMethod = EncryptedXml.XmlEncAES128Url;
                        break;
                    case 192:
                        encryptionMethod = EncryptedXml.XmlEncAES192Url;
                        break;
                    case 256:
                        encryptionMethod = EncryptedXml.XmlEncAES256Url;
                        break;
                }
            }
            else
            {
                // Throw an exception if the transform is not in the previous categories
                throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");
            }

            edElement.EncryptionMethod = new EncryptionMethod(encryptionMethod);

            // Add the encrypted element data to the 
            // EncryptedData object.
            edElement.CipherData.CipherValue = encryptedElement;

            ////////////////////////////////////////////////////
            // Replace the element from the original XmlDocument
            // object with the EncryptedData element.
            ////////////////////////////////////////////////////
            EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
        }

        /// <summary>
        /// Decrypts only the first EncryptedData element found, which pairs with Encrypt replacing
        /// a single element. The same key must be passed in, and ReplaceData parses the decrypted
        /// bytes back into XML in that element's place.
        /// </summary>
        private static void Decrypt(XmlDocument Doc, SymmetricAlgorithm Alg)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (Alg == null)
                throw new ArgumentNullException("Alg");

            /////////////////////////////////////////////////
            // Find the EncryptedData element in the XmlDocument
            /////////////////////////////////////////////////
            XmlElement encryptedElement =
             Doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;

            // If the EncryptedData element was not 
            // found, throw an exception.
            if (encryptedElement == null)
            {
                throw new XmlException("The EncryptedData element was not found.");
            }

            ///////////////////////////////////////////////
            // Create an EncryptedData object and populate
            // it using the LoadXml method.
            //////////////////////////////////////////////
            EncryptedData edElement = new EncryptedData();
            // LoadXml reads back the encryption method and cipher value that Encrypt stored in the
            // element.
            edElement.LoadXml(encryptedElement);

            ////////////////////////////////////////////////
            // Create a new EncryptedXml object.
            ///////////////////////////////////////////////
            EncryptedXml exml = new EncryptedXml();

            //////////////////////////////////////////////////
            // Decrypt the element using the symmetric key.
            //////////////////////////////////////////////////
            byte[] rgbOutput = exml.DecryptData(edElement, Alg);

            ////////////////////////////////////////////////
            // Replace the encryptedData element with the 
            // plaintext XML element.
            ///////////////////////////////////////////////           
            exml.ReplaceData(encryptedElement, rgbOutput);
        }
        #endregion

        #region 关于非xml文件的加密和解密
        /// <summary>
        /// Produces CIPHER_PREFIX followed by the AES output of the whole text, with pwd passed as
        /// both AES arguments, exactly as the decrypt side does.
        /// </summary>
        private static string EncryptWelsavioScoringTextStub(string text)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CIPHER_PREFIX); //必须前缀方式保存，因为有些文件使用base64加密后，会改变前缀（超过规定的长度）
                                      //>> 就导致文件后面作答或对比判断后要替换文本时出错
            sb.Append(new AES(pwd, pwd).EncryptString(text));

            return sb.ToString();
        }

        /// <summary>
        /// Drops the first CIPHER_PREFIX.Length characters and decrypts the rest; with the
        /// 8-character prefix, a 30-character text leaves 22 characters for AES. Callers check the
        /// prefix first, since a text shorter than the prefix makes Substring throw.
        /// </summary>
        private static string DecryptWelsavioScoringTextStub(string text)
        {
            string subTxt = text.Substring(CIPHER_PREFIX.Length,
                text.Length - CIPHER_PREFIX.Length);
           
            return new AES(pwd, pwd).DecryptString(subTxt);
        }
        #endregion

    }


}
