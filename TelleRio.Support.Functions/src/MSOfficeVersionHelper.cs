/*
 * Finds which Microsoft Office version is registered for an application, and where its executable
 * is, by reading HKEY_CLASSES_ROOT. The application enum maps to a ProgID such as
 * "Excel.Application". One path reads the ProgID's CurVer value to find the default version. The
 * other path follows the ProgID's CLSID to the LocalServer32 command line to find the executable.
 * Registry version numbers and enum values are translated both ways by a pair of private switches.
 * Each public method reports failure as MSOfficeVersion.Unknown or an empty path, never by
 * throwing.
 */
using System;

using Microsoft.Win32;

namespace TelleRio.Support.Functions
{
    public class MSOfficeVersionHelper
    {
        public enum OfficeAppType
        {
            Word = 0,
            Excel = 1,
            Outlook = 2,
            Access = 3,
            PowerPoint = 4,
            /// <summary>
            /// These aliases share numeric values with the base members, so code treats MSWord and
            /// Word the same. Outlook has no alias.
            /// </summary>
            MSWord = Word, MSExcel = Excel, MSOAccess = Access, MSPowerPoint = PowerPoint,
        }

        /// <summary>
        /// MSOffice版本
        /// </summary>
        public enum MSOfficeVersion
        {
            /// <summary>
            /// Unknown is the result of every failed lookup. GetOffice also treats it as "nothing
            /// to look up".
            /// </summary>
            Unknown = 0,
            Office2010 = 1, //Microsoft Office2010
            Office2007 = 2, //Microsoft Office2007
            Office2003 = 3, //Microsoft Office2003
            OfficeXP = 4, //Microsoft Office Professional Edition 2002
            Office2000 = 5, //Microsoft Office2000
            Office97 = 6, //Microsoft Office 97
            Office95 = 7, //Microsoft Office 95
            /// <summary>
            /// MSOffice_2010 is an alias with the same value as Office2010, so it maps to registry
            /// version "14".
            /// </summary>
            MSOffice_2010 = Office2010,
        }

        #region 版本与编码转换
        /// <summary>
        /// 获取应用程序编码
        /// </summary>
        /// <param name="appType"></param>
        /// <returns></returns>
        private static string GetProgID(OfficeAppType appType)
        {
            string strAppID = string.Empty;
            // The five distinct enum values each map to a ProgID used as a key name under
            // HKEY_CLASSES_ROOT. A value cast from outside the enum leaves the result empty.
            switch (appType)
            {
                case OfficeAppType.Word:
                    strAppID = "Word.Application";
                    break;
                case OfficeAppType.Excel:
                    strAppID = "Excel.Application";
                    break;
                case OfficeAppType.Outlook:
                    strAppID = "Outlook.Application";
                    break;
                case OfficeAppType.Access:
                    strAppID = "Access.Application";
                    break;
                case OfficeAppType.PowerPoint:
                    strAppID = "Powerpoint.Application";
                    break;
            }
            return strAppID;
        }

        /// <summary>
        /// 解析Office版本
        /// </summary>
        /// <param name="strVersion"></param>
        /// <returns></returns>
        private static MSOfficeVersion StringToVersion(string strVersion)
        {
            MSOfficeVersion office = MSOfficeVersion.Unknown;
            // Maps the numeric suffix of a versioned ProgID to the enum. For example, "12" gives
            // Office2007. Any string not listed, such as "13" or "15", gives Unknown.
            switch (strVersion)
            {
                case "7":
                    office = MSOfficeVersion.Office95;
                    break;
                case "8":
                    office = MSOfficeVersion.Office97;
                    break;
                case "9":
                    office = MSOfficeVersion.Office2000;
                    break;
                case "10":
                    office = MSOfficeVersion.OfficeXP;
                    break;
                case "11":
                    office = MSOfficeVersion.Office2003;
                    break;
                case "12":
                    office = MSOfficeVersion.Office2007;
                    break;
                case "14":
                    office = MSOfficeVersion.Office2010;
                    break;
            }
            return office;
        }

        /// <summary>
        /// 解析枚举为String
        /// </summary>
        /// <param name="appVersion"></param>
        /// <returns></returns>
        private static string VersionToString(MSOfficeVersion appVersion)
        {
            string strReturn = "";
            // This is the inverse of StringToVersion. Unknown, or any unlisted value, gives an
            // empty string.
            switch (appVersion)
            {
                case MSOfficeVersion.Office2010:
                    strReturn = "14";
                    break;
                case MSOfficeVersion.Office2007:
                    strReturn = "12";
                    break;
                case MSOfficeVersion.Office2003:
                    strReturn = "11";
                    break;
                case MSOfficeVersion.OfficeXP:
                    strReturn = "10";
                    break;
                case MSOfficeVersion.Office2000:
                    strReturn = "9";
                    break;
                case MSOfficeVersion.Office97:
                    strReturn = "8";
                    break;
                case MSOfficeVersion.Office95:
                    strReturn = "7";
                    break;
            }
            return strReturn;
        }
        #endregion

        /// <summary>
        /// 转换到注册表路径
        /// </summary>
        /// <param name="appType"></param>
        /// <returns></returns>
        private static string TypeToString(OfficeAppType appType)
        {
            string strReturn = string.Empty;
            // Word maps to "WINWORD". Every other member uses its enum name unchanged.
            switch (appType)
            {
                case OfficeAppType.Word:
                    strReturn = "WINWORD";
                    break;
                default:
                    strReturn = appType.ToString();
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// 获取Office默认版本
        /// 不推荐使用，直接调用重载方法
        /// </summary>
        /// <param name="appType"></param>
        /// <returns>实际版本</returns>
        public static MSOfficeVersion GetOfficeDefaultVersion(OfficeAppType appType)
        {
            //获取应用程序在注册表中的编码
            string strAppName = GetProgID(appType);
            // Guards against an appType outside the enum, which GetProgID turns into an empty
            // string.
            if (string.IsNullOrEmpty(strAppName))
                return MSOfficeVersion.Unknown;

            MSOfficeVersion office = MSOfficeVersion.Unknown;

            //依次打开注册表项
            RegistryKey curVer = RegistryHelper.OpenSubKey(Registry.ClassesRoot, strAppName + @"\CurVer");
            if (curVer == null)
                return MSOfficeVersion.Unknown;

            // The default value of CurVer names the current versioned ProgID. For example,
            // "Word.Application.12".
            string strVersion = curVer.GetValue("") as string;
            curVer.Close();
            if (!string.IsNullOrEmpty(strVersion))
            {
                strVersion = strVersion.Trim();
                // Tracing "Word.Application.12": the last '.' comes before "12", so the suffix is
                // "12" and the result is Office2007. A value with no '.' gives index -1, so the
                // result stays Unknown.
                int index = strVersion.LastIndexOf('.');
                if (index >= 0 && index < strVersion.Length)
                {
                    string strKeyPart3 = strVersion.Substring(index + 1);
                    office = StringToVersion(strKeyPart3);
                }
            }
            return office;
        }

        /// <summary>
        /// 获取Office默认版本
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="appPath">实际路径</param>
        /// <returns></returns>
        public static MSOfficeVersion GetOfficeDefaultVersion(OfficeAppType appType, out string appPath)
        {
            appPath = string.Empty;
            // The version is resolved first. If it is Unknown, the method returns with appPath
            // still empty.
            MSOfficeVersion office = GetOfficeDefaultVersion(appType);
            if (office == MSOfficeVersion.Unknown)
                return MSOfficeVersion.Unknown;

            // The class id read below is placed into this template to find the LocalServer32 key,
            // which holds the server's command line.
            string strCLSIDKey = @"CLSID\{0}\LocalServer32";
            string strAppName = GetProgID(appType);

            //依次打开注册表项
            RegistryKey curVer = RegistryHelper.OpenSubKey(Registry.ClassesRoot, strAppName + @"\CLSID");
            // If the ProgID has no CLSID subkey, this returns Unknown even though the version was
            // already found.
            if (curVer == null)
                return MSOfficeVersion.Unknown;

            // The default value of the ProgID's CLSID key is the COM class id string used to open
            // CLSID\{id}\LocalServer32.
            string strKey = curVer.GetValue("") as string;
            curVer.Close();
            if (!string.IsNullOrEmpty(strKey))
            {
                strKey = strKey.Trim();
                curVer = RegistryHelper.OpenSubKey(Registry.ClassesRoot, string.Format(strCLSIDKey, strKey));
                if (curVer != null)
                {
                    string strPath = curVer.GetValue("") as string;
                    curVer.Close();
                    if (!string.IsNullOrEmpty(strPath))
                    {
                        strPath = strPath.Trim();

                        // The command line may carry switches after a '/'. The text before the
                        // first '/' has its quotes removed, and FileInfo resolves it to a full
                        // path, relative to the current directory if it is not rooted.
                        string[] strAppPaths = strPath.Split('/');
                        System.IO.FileInfo appInfo = new System.IO.FileInfo(strAppPaths[0].Replace("\"", ""));
                        if (appInfo != null)
                            appPath = appInfo.FullName;
                        else
                            appPath = strAppPaths[0];
                    }
                }
            }
            // If the CLSID value or LocalServer32 entry is missing, the version is still returned
            // and appPath stays empty.
            return office;
        }

        /// <summary>
        /// 获取指定版本的Office
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="appVersion"></param>
        /// <param name="appPath"></param>
        public static void GetOffice(OfficeAppType appType, MSOfficeVersion appVersion, ref string appPath)
        {
            // appPath is cleared first, so every early return leaves it empty instead of keeping
            // the caller's value.
            appPath = string.Empty;
            if (appVersion == MSOfficeVersion.Unknown)
                return;

            string strCLSIDKey = @"CLSID\{0}\LocalServer32";

            //获取键值
            string strKeyPart = GetProgID(appType);
            string strVersion = VersionToString(appVersion);
            // Builds a versioned ProgID, unlike the CurVer lookup. For example, Excel with
            // Office2007 gives "Excel.Application.12", and its CLSID subkey is read next.
            string strCurVerKey = string.Format("{0}.{1}", strKeyPart, strVersion);
            string appKeyPart = strCurVerKey + @"\CLSID";

            RegistryKey curVer = RegistryHelper.OpenSubKey(Registry.ClassesRoot, appKeyPart);
            if (curVer == null)
                return;

            string strKey = curVer.GetValue("") as string;
            curVer.Close();
            if (!string.IsNullOrEmpty(strKey))
            {
                strKey = strKey.Trim();

                appKeyPart = string.Format(strCLSIDKey, strKey);
                curVer = RegistryHelper.OpenSubKey(Registry.ClassesRoot, appKeyPart);
                if (curVer != null)
                {
                    string strPath = curVer.GetValue("") as string;
                    curVer.Close();
                    if (!string.IsNullOrEmpty(strPath))
                    {
                        strPath = strPath.Trim();
                        // This uses the same extraction as the other overload: the text before the
                        // first '/', without quotes, made into a full path.
                        string[] strAppPaths = strPath.Split('/');
                        System.IO.FileInfo appInfo = new System.IO.FileInfo(strAppPaths[0].Replace("\"", ""));
                        if (appInfo != null)
                            appPath = appInfo.FullName;
                        else
                            appPath = strAppPaths[0];
                    }
                }
                else
                    return;
            }
        }
    }
}
