using TelleRio.Support.Functions.Security;
using AES = TALVEVEX.DorsaLin.CommonUtils.AES;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace TelleRio.Biz.Model.Item.Utils
{
    public class ItemScoreFileCryptUtils
    {
        private const string pwd = "changeme";

        private const string CIPHER_PREFIX = "!@#$%^&*";

        /// <summary>
        /// 加密题源XML文件
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <param name="destPath"></param>
        /// <param name="targetFileName"></param>
        public static void EncryptOfItemXmlFile(string srcFullFilePath, string destPath, string targetFileName)
        {
            using (RijndaelManaged aesAlg = new RijndaelManaged())
            {
                byte[] keyBstr = Encoding.Unicode.GetBytes(pwd);

                aesAlg.Key = keyBstr;
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;
                doc.Load(srcFullFilePath);

                Encrypt(doc, "QuestItem", aesAlg);
                doc.Save(Path.Combine(destPath, targetFileName));
            }
        }

        /// <summary>
        /// 解密题源XML文件
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <param name="isDecrypt"></param>
        /// <returns></returns>
        public static XmlDocument DecryptOfItemXmlFile(string srcFullFilePath, int isDecrypt = 0)
        {
            XmlDocument doc = new XmlDocument();

            if (!IsEncryptXmlFile(srcFullFilePath))
            {
                doc.Load(srcFullFilePath);
                return doc;
            }
            else
            {
                RijndaelManaged aesAlg = null;
                
                try
                {
                    aesAlg = new RijndaelManaged();

                    byte[] keyBstr = Encoding.Unicode.GetBytes(pwd);
                    aesAlg.Key = keyBstr;

                    doc.PreserveWhitespace = true;
                    doc.Load(srcFullFilePath);
                    Decrypt(doc, aesAlg);
                }
                finally
                {
                    if (aesAlg != null)
                    {
                        aesAlg.Clear();
                    }
                }

                return doc;
            }
        }

        private static bool IsEncryptXmlFile(string srcFullFilePath)
        {
            string text = System.IO.File.ReadAllText(srcFullFilePath, System.Text.Encoding.Default);
            if (text.Contains("EncryptedData") && text.Contains("CipherData"))
                return true;

            return false;
        }

        #region 模块文本文件加密

        /// <summary>
        /// 加密题源文件，main.ini,mouldfile.ini
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <param name="destPath"></param>
        /// <param name="targetFileName"></param>
        private static void EncryptOfItemXmlFileStub(string srcFullFilePath, string destPath, string targetFileName, Encoding encoding)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            if (isEncryptItemXmlFileStub(srcFullFilePath, encoding))
            {
                System.IO.File.Copy(srcFullFilePath, System.IO.Path.Combine(destPath, targetFileName), true);
            }
            else
            {
                string srcText = System.IO.File.ReadAllText(srcFullFilePath, encoding);
                string destText = EncryptItemXmlTextStub(srcText);
                System.IO.File.WriteAllText(Path.Combine(destPath, targetFileName), destText, encoding);
            }
        }

        /// <summary>
        /// 解密题源文件，main.ini,mouldfile.ini内容文本
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <param name="encoding"></param>
        private static string DecryptOfItemXmlFileStub(string srcFullFilePath, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            if (!isEncryptItemXmlFileStub(srcFullFilePath, encoding))
            {
                return System.IO.File.ReadAllText(srcFullFilePath, encoding);
            }
            return DecryptItemXmlTextStub(System.IO.File.ReadAllText(srcFullFilePath, encoding));
        }

        private static bool isEncryptItemXmlFileStub(string srcFullFilePath, Encoding encoding = null)
        {
            string str = System.IO.File.ReadAllText(srcFullFilePath, encoding);
            return str.IndexOf(CIPHER_PREFIX) == 0;
        }

        #endregion

        /// <summary>
        /// 加密题源文件，main.ini,mouldfile.ini
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <param name="destPath"></param>
        /// <param name="targetFileName"></param>
        public static void EncryptOfItemFile(string srcFullFilePath, string destPath, string targetFileName, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            if (srcFullFilePath.ToLower().EndsWith(".xml"))
            {
                EncryptOfItemXmlFile(srcFullFilePath, destPath, targetFileName);
            }
            else if (srcFullFilePath.ToLower().EndsWith(".ini"))
            {
                EncryptOfItemXmlFileStub(srcFullFilePath, destPath, targetFileName, encoding);
            }
        }

        /// <summary>
        /// 获取题源文件内容
        /// </summary>
        /// <param name="srcFullFilePath"></param>
        /// <returns></returns>
        public static string DecryptOfItemFile(string srcFullFilePath, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            if (srcFullFilePath.ToLower().EndsWith(".xml"))
            {
                XmlDocument doc = DecryptOfItemXmlFile(srcFullFilePath);
                return doc.OuterXml;
            }
            else if (srcFullFilePath.ToLower().EndsWith(".ini"))
            {
                return DecryptOfItemXmlFileStub(srcFullFilePath, encoding);
            }
            return string.Empty;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="ElementName"></param>
        /// <param name="Key"></param>
        private static void Encrypt(XmlDocument Doc, string ElementName, SymmetricAlgorithm Key)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (ElementName == null)
                throw new ArgumentNullException("ElementToEncrypt");
            if (Key == null)
                throw new ArgumentNullException("Alg");

            ////////////////////////////////////////////////
            // Find the specified element in the XmlDocument
            // object and create a new XmlElemnt object.
            ////////////////////////////////////////////////
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementName)[0] as XmlElement;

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

            ////////////////////////////////////////////////
            // Construct an EncryptedData object and populate
            // it with the desired encryption information.
            ////////////////////////////////////////////////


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
            else if (Key is System.Security.Cryptography.DES)
            {
                encryptionMethod = EncryptedXml.XmlEncDESUrl;
            }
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
        /// 解密
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="Alg"></param>
        private static void Decrypt(XmlDocument Doc, SymmetricAlgorithm Alg)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (Alg == null)
                throw new ArgumentNullException("Alg");

            ////////////////////////////////////////////////
            // Find the EncryptedData element in the XmlDocument.
            ////////////////////////////////////////////////

            XmlElement encryptedElement = Doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;

            // If the EncryptedData element was not found, throw an exception.
            if (encryptedElement == null)
            {
                throw new XmlException("The EncryptedData element was not found.");
            }


            ////////////////////////////////////////////////
            // Create an EncryptedData object and populate it.
            ////////////////////////////////////////////////

            EncryptedData edElement = new EncryptedData();
            edElement.LoadXml(encryptedElement);


            ////////////////////////////////////////////////
            // Create a new EncryptedXml object.
            ////////////////////////////////////////////////

            EncryptedXml exml = new EncryptedXml();


            ////////////////////////////////////////////////
            // Decrypt the element using the symmetric key.
            ////////////////////////////////////////////////

            byte[] rgbOutput = exml.DecryptData(edElement, Alg);


            ////////////////////////////////////////////////
            // Replace the encryptedData element with the plaintext XML element.
            ////////////////////////////////////////////////

            exml.ReplaceData(encryptedElement, rgbOutput);

        }

        /// <summary>
        /// 加密文本
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string EncryptItemXmlTextStub(string text)
        {
            StringBuilder sb = new StringBuilder();
            //加密标志
            sb.Append(CIPHER_PREFIX);
            //加密内容
            sb.Append(new AES(pwd, pwd).EncryptString(text));
            return sb.ToString();
        }

        private static string DecryptItemXmlTextStub(string text)
        {
            //去掉加密标志
            string textStub = text.Substring(CIPHER_PREFIX.Length, text.Length - CIPHER_PREFIX.Length);

            return new AES(pwd, pwd).DecryptString(textStub);
        }
    }
}
