/*
 * Looks up an application's install folder from the machine-wide registry under
 * SOFTWARE\Adobe\{type}\{version}\ApplicationPath and appends the executable name. VersionToString
 * supplies the version segment of the key path, TypeToExeString supplies the file name, and
 * GetOffice joins them with the type's enum name.
 */
#region Using Directives

using System;
using Microsoft.Win32;

#endregion

namespace TelleRio.Support.Functions
{
    public class AdobeVersionHelper
    {
        public enum AdobeAppType
        {
            Photoshop,
            /// <summary>
            /// Shares value 0 with Photoshop, so the two are the same value, and ToString() on it
            /// gives one name for both when GetOffice builds the registry path.
            /// </summary>
            AdobePhotoshop = Photoshop
        }

        public enum AdobeVersion
        {
            Unknown,
            CS5,
            CS6
        }

        /// <summary>
        /// Maps a version to its registry key segment. Unknown, or any value not listed, gives an
        /// empty string, which leaves an empty segment in the key path.
        /// </summary>
        private static string VersionToString(AdobeVersion appVersion)
        {
            var result = "";
            switch (appVersion)
            {
                case AdobeVersion.CS6:
                    result = "60.0";
                    break;
                case AdobeVersion.CS5:
                    result = "12.0";
                    break;
            }
            return result;
        }    

        /// <summary>
        /// Photoshop maps to "Photoshop.exe"; any other value falls back to its enum name.
        /// </summary>
        private static string TypeToExeString(AdobeAppType appType)
        {
            string result = string.Empty;
            switch (appType)
            {
                case AdobeAppType.Photoshop:
                    result = "Photoshop.exe";
                    break;
                default:
                    result = appType.ToString();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Clears appPath first, so the caller gets an empty string when the key is missing or the
        /// value is not a string. Passing the empty name to GetValue reads the key's default value.
        /// No separator is added: the stored folder text is followed directly by the file name, so
        /// the value must end with a backslash.
        /// </summary>
        public static void GetOffice(AdobeAppType appType, AdobeVersion appVersion, ref string appPath)
        {
            var appNonePath = string.Empty;
            object strInstalledPath = null;
            appPath = string.Empty;
            string rootPath = string.Format(@"SOFTWARE\Adobe\{0}\{1}\ApplicationPath", appType.ToString(), VersionToString(appVersion));
            using (RegistryKey regKey = RegistryHelper.OpenSubKey(Registry.LocalMachine, rootPath))
            {
                if (regKey != null)
                {
                    strInstalledPath = regKey.GetValue(appNonePath);
                    RegistryValueKind valueKind = regKey.GetValueKind(appNonePath);
                    if (valueKind == RegistryValueKind.String)
                    {
                        appPath = strInstalledPath.ToString() + TypeToExeString(appType);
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
