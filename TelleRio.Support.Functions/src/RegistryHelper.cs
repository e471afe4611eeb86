/*
 * Helpers for the Windows registry. SetStringValue accepts one string path such as
 * "HKEY_LOCAL_MACHINE\SOFTWARE\X", splits it into a hive name and a subkey, and maps the hive name
 * to a Registry root. The TryGetSoftwarePath overloads read a directory or executable path stored
 * as a key value, and report success with a bool. OpenSubKey opens a key read-only and turns both
 * a missing key and an exception into null. Its callers elsewhere must close the key it returns.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace TelleRio.Support.Functions
{
    public static class RegistryHelper
    {
        /// <summary>
        /// 解析注册表键路径
        /// </summary>
        /// <param name="keyPath">通过斜线“\”分开键值，第一个表示键类型名，第二个起为键名</param>
        /// <param name="rootKey"></param>
        /// <param name="subKey"></param>
        static void ParseKeyPath(string keyPath, out string rootKey, out string subKey)
        {
            // Splits at the first backslash. For example, "HKEY_LOCAL_MACHINE\SOFTWARE\FSLib\Test"
            // gives root "HKEY_LOCAL_MACHINE" and subkey "SOFTWARE\FSLib\Test". A path with no
            // backslash makes Substring throw.
            rootKey = keyPath.Substring(0, keyPath.IndexOf("\\"));	// 建类型名字			
            subKey = keyPath.Substring(keyPath.IndexOf("\\") + 1,
                keyPath.Length - (keyPath.IndexOf("\\") + 1));	// 子键的全路径
        }

        /// <summary>
        /// 根据键类型名，返回键类型的RegistryKey引用
        /// </summary>
        /// <param name="rootKey"></param>
        /// <returns>返回键类型的RegistryKey引用</returns>
        private static RegistryKey GetRootKey(string rootKey)
        {
            // The comparison ignores case through ToUpper. Any name other than the five full hive
            // names throws ArgumentOutOfRangeException.
            string strRootKeyCmpr = rootKey.ToUpper();
            if (strRootKeyCmpr.Equals("HKEY_CLASSES_ROOT"))
                return Registry.ClassesRoot;

            else if (strRootKeyCmpr.Equals("HKEY_CURRENT_USER"))
                return Registry.CurrentUser;

            else if (strRootKeyCmpr.Equals("HKEY_LOCAL_MACHINE"))
                return Registry.LocalMachine;

            else if (strRootKeyCmpr.Equals("HKEY_USERS"))
                return Registry.Users;

            else if (strRootKeyCmpr.Equals("HKEY_CURRENT_CONFIG"))
            {
                return Registry.CurrentConfig;
            }
            else
                throw new ArgumentOutOfRangeException("rootKey");
        }

        /// <summary>
        /// 注册表键值设置
        /// 指定注册项，设定具体子项的名称和默认值(String)
        /// 如果键不存在则不做任何操作
        /// </summary>
        /// <param name="keyPath">注册表键路径，如"HKEY_LOCAL_MACHINE\SOFTWARE\FSLib\Test"</param>
        /// <param name="name">子项的名称</param>
        /// <param name="value">子项的新值</param>
        /// <param name="oldValue">如果子项存在则返回子项以前的值</param>
        public static void SetStringValue(string keyPath, string name, string value, out string oldValue)
        {
            oldValue = null;

            string strRootKey;  //类名 "HKEY_LOCAL_MACHINE"
            string strSubKey;   //子路径 "SOFTWARE\FSLib\Test"

            // 分析键路径，获取类名和子路径
            ParseKeyPath(keyPath, out strRootKey, out strSubKey);

            // 得到键类型的RegistryKey引用
            using (RegistryKey rootKey = GetRootKey(strRootKey))
            {
                RegistryKey subKey = null;
                // If the key exists but the named value does not, Convert.ToString(null) gives an
                // empty string as oldValue, and SetValue then creates the value.
                try
                {
                    // The key is opened writable because SetValue needs it. If the key is missing,
                    // the method returns with oldValue still null and writes nothing.
                    subKey = rootKey.OpenSubKey(strSubKey, true);
                    if (subKey == null)
                    {
                        //打开失败直接返回
                        return;
                    }

                    //获取以前的值
                    oldValue = Convert.ToString(subKey.GetValue(name));

                    //设置新值
                    subKey.SetValue(name, value, RegistryValueKind.String);
                }
                finally
                {
                    // The subkey is closed even when reading or writing throws.
                    if (subKey != null)
                    {
                        subKey.Close();
                    }
                }
            }
        }


        public static bool TryGetSoftwarePath(string softName, out string exePath, bool isCombine = false)
        {
            // The key is looked up under HKLM App Paths, with softName as the subkey name.
            string keyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + softName;
            string key = @"";

            RegistryKey rootKey = Registry.LocalMachine;
            exePath = null;

            string softwarePath = string.Empty;
            RegistryKey softwareKey = null;
            softwareKey = rootKey.OpenSubKey(keyPath);
            if (softwareKey == null)
            {
                return false;
            }

            softwarePath = softwareKey.GetValue(key) as string;
            softwareKey.Close();
            if (!string.IsNullOrEmpty(softwarePath))
            {
                // With isCombine, softName is appended to the stored value as a path segment, so
                // the stored value is treated as a directory.
                if (isCombine)
                {
                    softwarePath = System.IO.Path.Combine(softwarePath, softName);
                }

                exePath = softwarePath;
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool TryGetSoftwarePath(RegistryKey root, string regPath, string exeName, ref string exePath, string keyName = "")
        {
            // The ref argument is set to null at once, so the caller's old value is lost on every
            // failure path.
            exePath = null;

            string pathDir = string.Empty;
            RegistryKey softwareKey = null;
            softwareKey = root.OpenSubKey(regPath);
            if (softwareKey == null)
            {
                return false;
            }

            // The default keyName "" reads the key's default value. Any other name reads that
            // named value.
            pathDir = softwareKey.GetValue(keyName) as string;
            softwareKey.Close();
            if (!string.IsNullOrEmpty(pathDir))
            {
                // exeName is always appended, so the stored value must be a directory.
                pathDir = System.IO.Path.Combine(pathDir, exeName);

                exePath = pathDir;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 打开注册表根目录向下一级结点
        /// </summary>
        /// <param name="root">注册表根结点</param>
        /// <param name="path">向下级结点的路径</param>
        /// <returns>打开后的结点</returns>
        public static RegistryKey OpenSubKey(RegistryKey root, string path)
        {
            RegistryKey ret = root;
            try
            {
                // The key is opened read-only. The result is null both when the path does not
                // exist and when opening throws.
                ret = ret.OpenSubKey(path);
            }
            catch (Exception)
            {
                ret = null;
            }
            return ret;
        }
    }
}
