/*
 * Finds which version of an office suite is the default, and where its executable lives, by
 * reading COM registrations under HKEY_CLASSES_ROOT. GetProgID maps an app type to a ProgID.
 * GetOfficeDefaultVersion reads that ProgID's CurVer entry and turns the trailing number into an
 * AlneFenVersion. The path lookups follow ProgID\CLSID to CLSID\{clsid}\LocalServer32 and turn
 * that command line into a file path. The second GetOfficeDefaultVersion overload resolves the
 * version first and only then finds the path; GetOffice skips version detection and uses a
 * versioned ProgID built from the caller's version.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.IO;
using Microsoft.Win32;

#endregion

namespace TelleRio.Support.Functions
{
    public class AlneFenVersionHelper
    {
        public enum OfficeAppType
        {
            Word,
            Excel,
            Outlook,
            Access,
            PowerPoint,
            /// <summary>
            /// These aliases share values with Word, Excel and PowerPoint, so they select the same
            /// ProgIDs and short names.
            /// </summary>
            WPSWriter = Word, WPSSpreadsheets = Excel, WPSPresentition = PowerPoint
        }

        public enum AlneFenVersion
        {
            Unknown,
            WPS2013,
            /// <summary>
            /// Alias of WPS2013 with the same underlying value.
            /// </summary>
            V2013 = WPS2013
        }

        /// <summary>
        /// Only Word, Excel and PowerPoint have a ProgID. Outlook and Access return an empty
        /// string, which GetOfficeDefaultVersion reports as Unknown.
        /// </summary>
        private static string GetProgID(OfficeAppType appType)
        {
            var result = string.Empty;
            switch (appType)
            {
                case OfficeAppType.Word:
                    result = "KWPS.Application";
                    break;
                case OfficeAppType.Excel:
                    result = "KET.Application";
                    break;
                case OfficeAppType.PowerPoint:
                    result = "KWPP.Application";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Inverse of VersionToString. Only "9" is recognised; any other text gives Unknown.
        /// </summary>
        private static AlneFenVersion StringToVersion(string strVersion)
        {
            AlneFenVersion result = AlneFenVersion.Unknown;
            switch(strVersion)
            {
                case "9":
                    result = AlneFenVersion.WPS2013;
                    break;
            }
            return result;
        }

        private static string VersionToString(AlneFenVersion appVersion)
        {
            var result = "";
            switch (appVersion)
            {
                case AlneFenVersion.WPS2013:
                    result = "9";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Short names for the three mapped app types. Other types fall back to their enum name.
        /// </summary>
        private static string TypeToString(OfficeAppType appType)
        {
            string result = string.Empty;
            switch (appType)
            {
                case OfficeAppType.Word:
                    result = "wps";
                    break;
                case OfficeAppType.Excel:
                    result = "et";
                    break;
                case OfficeAppType.PowerPoint:
                    result = "wpp";
                    break;
                default:
                    result = appType.ToString();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads the default value of ProgID\CurVer, trims it, and parses the text after the last
        /// dot. For example, "KET.Application.9" yields "9", which maps to WPS2013. If the value is
        /// missing, empty, or has no dot, the result is Unknown.
        /// </summary>
        public static AlneFenVersion GetOfficeDefaultVersion(OfficeAppType appType)
        {
            var progID = GetProgID(appType);
            if (string.IsNullOrEmpty(progID))
                return AlneFenVersion.Unknown;

            AlneFenVersion defaultVersion = AlneFenVersion.Unknown;
            var progKey = RegistryHelper.OpenSubKey(Registry.ClassesRoot, progID + "\\CurVer");
            if (progKey == null)
                return AlneFenVersion.Unknown;

            string strVersion = progKey.GetValue("") as string;
            progKey.Close();
            if(!string.IsNullOrEmpty(strVersion))
            {
                strVersion = strVersion.Trim();
                int index = strVersion.LastIndexOf('.');
                if (index >= 0 && index < strVersion.Length)
                {
                    string strVer = strVersion.Substring(index + 1);
                    defaultVersion = StringToVersion(strVer);
                }
            }

            return defaultVersion;
        }

        /// <summary>
        /// Runs version detection first, so an unresolved version returns Unknown before any CLSID
        /// lookup. appPath is empty on every early exit and whenever a later registry step finds
        /// nothing. On those later misses the detected version is still returned.
        /// </summary>
        public static AlneFenVersion GetOfficeDefaultVersion(OfficeAppType appType, out string appPath)
        {
            appPath = string.Empty;
            AlneFenVersion version = GetOfficeDefaultVersion(appType);
            if (version == AlneFenVersion.Unknown)
                return AlneFenVersion.Unknown;

            string subKey = @"CLSID\{0}\LocalServer32";
            var progID = GetProgID(appType);
            // Uses the version-independent ProgID to find the CLSID that is current for the
            // default version.
            RegistryKey regKey = RegistryHelper.OpenSubKey(Registry.ClassesRoot, progID + "\\CLSID");
            if (regKey == null)
                return AlneFenVersion.Unknown;
            string strCLSIDSubKey = regKey.GetValue("") as string;
            regKey.Close();
            if(!string.IsNullOrEmpty(strCLSIDSubKey))
            {
                strCLSIDSubKey = strCLSIDSubKey.Trim();
                // The trimmed CLSID text replaces the {0} placeholder to form the LocalServer32
                // key path.
                regKey = RegistryHelper.OpenSubKey(Registry.ClassesRoot, string.Format(subKey, strCLSIDSubKey));
                if (regKey != null)
                {
                    string appFilePath = regKey.GetValue("") as string;
                    regKey.Close();
                    if (!string.IsNullOrEmpty(appFilePath))
                    {
                        appFilePath = appFilePath.Trim();
                        // Keeps only the text before the first '/' and removes double quotes. For
                        // example, "\"C:\\a\\b.exe\"/x" becomes C:\a\b.exe. FileInfo.FullName then
                        // returns it as an absolute path.
                        string[] defaultPath = appFilePath.Split('/');
                        FileInfo fiInstalledPath = new FileInfo(defaultPath[0].Replace("\"", ""));
                        if (fiInstalledPath != null)
                            appPath = fiInstalledPath.FullName;
                        else
                            appPath = defaultPath[0];
                    }
                }
            }
            return version;
        }

        /// <summary>
        /// Unlike the second GetOfficeDefaultVersion overload, this trusts the caller's version and
        /// queries the versioned ProgID directly. An Unknown version, or any missing key or value,
        /// leaves appPath empty.
        /// </summary>
        public static void GetOffice(OfficeAppType appType, AlneFenVersion appVersion, ref string appPath)
        {
            appPath = string.Empty;
            if (appVersion == AlneFenVersion.Unknown)
                return;

            string subKey = @"CLSID\{0}\LocalServer32";
            // For example, Word with WPS2013 gives "KWPS.Application.9".
            string progID = GetProgID(appType) + "." + VersionToString(appVersion);
            var subKeyName = progID + "\\CLSID";
            RegistryKey regKey = RegistryHelper.OpenSubKey(Registry.ClassesRoot, subKeyName);
            if (regKey == null)
                return;
            string strCLSIDSubKey = regKey.GetValue("") as string;
            regKey.Close();
            if (!string.IsNullOrEmpty(strCLSIDSubKey))
            {
                strCLSIDSubKey = strCLSIDSubKey.Trim();
                subKeyName = string.Format(subKey, strCLSIDSubKey);
                regKey = RegistryHelper.OpenSubKey(Registry.ClassesRoot, subKeyName);
                if (regKey != null)
                {
                    string appFilePath = regKey.GetValue("") as string;
                    regKey.Close();
                    if (!string.IsNullOrEmpty(appFilePath))
                    {
                        appFilePath = appFilePath.Trim();
                        string[] defaultPath = appFilePath.Split('/');
                        FileInfo fiInstalledPath = new FileInfo(defaultPath[0].Replace("\"", ""));
                        if (fiInstalledPath != null)
                            appPath = fiInstalledPath.FullName;
                        else
                            appPath = defaultPath[0];
                    }
                }
                else
                {
                    return;
                }
            }
        }     
    }
}
