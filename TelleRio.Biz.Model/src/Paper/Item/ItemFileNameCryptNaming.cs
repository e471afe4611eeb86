/*
 * Recognises and builds file names and paths that end in the "_cryp" marker suffix. It also flags
 * names whose suffix is on a shared exclusion list, which starts with only ".zip". The Format
 * methods append or strip the marker only when needed, so marking an already marked path, or
 * unmarking an unmarked one, returns the input unchanged. Every check throws ArgumentNullException
 * for null, empty or whitespace-only input, and the Format methods pass that on through the checks
 * they call. Name and path variants run the same logic.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 试题文件名加密命名方案类
    /// </summary>
    public class ItemFileNameCryptNaming
    {
        #region const...

        /// <summary>
        /// 加密文件名后缀.
        /// </summary>
        public const string FILE_NAME_SUFFIX_CRYP = "_cryp";
        /// <summary>
        /// 排除ZIP压缩文件名后缀.
        /// </summary>
        public const string FILE_NAME_SUFFIX_EXCLUDE_ZIP = ".zip";

        #endregion const...

        #region field...

        /// <summary>
        /// 排除文件名后缀列表
        /// </summary>
        public static List<string> _ExcludeSuffixes;

        #endregion field...

        #region construct functions...

        /// <summary>
        /// 静态构造函数.
        /// </summary>
        static ItemFileNameCryptNaming()
        {
            // The list is public and static, so entries added elsewhere apply to every later
            // IsExcludeFileName and IsExcludeFilePath call.
            _ExcludeSuffixes = new List<string>();
            _ExcludeSuffixes.Add(FILE_NAME_SUFFIX_EXCLUDE_ZIP);
        }

        /// <summary>
        /// 初始化ItemFileNameCryptNaming类的新实例。
        /// </summary>
        public ItemFileNameCryptNaming()
        {

        }

        #endregion construct functions...

        #region public methods...

        /// <summary>
        /// 是否是加密文件名.
        /// </summary>
        /// <param name="fileName">文件名，不能为空</param>
        /// <returns>是加密文件名时返回“真”，否则返回“假”.</returns>
        public static bool IsEncryptFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // The marker test is case-sensitive, unlike the exclusion test, so "item_CRYP" is not
            // counted as encrypted.
            return fileName.EndsWith(FILE_NAME_SUFFIX_CRYP);
        }

        /// <summary>
        /// 是否是排除文件名.
        /// </summary>
        /// <param name="fileName">文件名，不能为空</param>
        /// <returns>是排除文件名时返回“真”，否则返回“假”.</returns>
        public static bool IsExcludeFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Lower-casing the input first lets "PACK.ZIP" match ".zip". The list entries
            // themselves are compared as stored.
            fileName = fileName.ToLower();

            // Returns on the first suffix that matches; an empty list makes every name
            // non-excluded.
            foreach (string exclude in _ExcludeSuffixes)
            {
                if (fileName.EndsWith(exclude))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 是否是加密文件路径.
        /// </summary>
        /// <param name="filePath">文件路径，不能为空</param>
        /// <returns>是加密文件名时返回“真”，否则返回“假”.</returns>
        public static bool IsEncryptFilePath(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException("filePath");
            }
            return filePath.EndsWith(FILE_NAME_SUFFIX_CRYP);
        }

        /// <summary>
        /// 是否是排除文件路径.
        /// </summary>
        /// <param name="filePath">文件路径，不能为空</param>
        /// <returns>是排除文件路径时返回“真”，否则返回“假”.</returns>
        public static bool IsExcludeFilePath(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException("filePath");
            }
            filePath = filePath.ToLower();

            foreach (string exclude in _ExcludeSuffixes)
            {
                if (filePath.EndsWith(exclude))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 格式为加密文件名.
        /// </summary>
        /// <param name="fileName">文件名，不能为空</param>
        /// <returns>返回加密文件名.</returns>
        public static string FormatEncryptFileName(string fileName)
        {
            if (IsEncryptFileName(fileName))
            {
                return fileName;
            }
            // Example: "item.xml" becomes "item.xml_cryp". The marker follows any extension rather
            // than replacing it.
            return fileName + FILE_NAME_SUFFIX_CRYP;
        }

        /// <summary>
        /// 格式为加密文件路径.
        /// </summary>
        /// <param name="filePath">文件路径，不能为空</param>
        /// <returns>返回加密文件路径.</returns>
        public static string FormatEncryptFilePath(string filePath)
        {
            if (IsEncryptFilePath(filePath))
            {
                return filePath;
            }
            return filePath + FILE_NAME_SUFFIX_CRYP;
        }

        /// <summary>
        /// 格式为非加密文件路径.
        /// </summary>
        /// <param name="encryptFilePath">加密文件路径</param>
        /// <returns>返回非加密文件路径</returns>
        public static string FormatDecryptFilePath(string encryptFilePath)
        {
            if (!IsEncryptFilePath(encryptFilePath))
            {
                return encryptFilePath;
            }
            // Example: "a/item.xml_cryp" has length 15, and removing the 5 marker characters gives
            // Substring(0, 10), which is "a/item.xml".
            return encryptFilePath.Substring(0, encryptFilePath.Length - FILE_NAME_SUFFIX_CRYP.Length);
        }

        #endregion public methods...
    }
}
