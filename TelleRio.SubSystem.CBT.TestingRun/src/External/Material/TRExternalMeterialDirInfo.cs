/*
 * Describes an external material directory through the TRExternalMeterialStatInfo overrides and
 * provides static helpers for the material files inside it. MakeEMFIFromEMInfo builds a file entry
 * with the path from GetEMFilePath and a process name taken from the application family registered
 * for the file's extension. The other helpers test whether such a file is locked, test whether its
 * process is running, and collect the distinct process names. A directory has no single length or
 * hash, so those overrides return fixed markers.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.External.Application;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
    /// <summary>
    /// 测试运行中的外部素材目录信息。
    /// </summary>
    public class TRExternalMeterialDirInfo : TRExternalMeterialStatInfo
    {
        #region Public Methods

        public static TRExternalMeterialFileInfo MakeEMFIFromEMInfo(
            ExternalMaterialAPPInfo emaInfo, String parentDirPath)
        {
            String filePath = TRExternalMeterialStatInfo.GetEMFilePath(emaInfo,
                parentDirPath);
            var emfi = new TRExternalMeterialFileInfo(emaInfo.Name, filePath);
            var familyList = ExternalAPPFamily._Registry
                .GetFamiliesByFileExtension(emaInfo.GetFileExtension());
            // If several families share the extension, the first one wins; if none matches,
            // ProcessName is left as the file info's constructor set it.
            if (familyList.Count > 0)
            {
                emfi.ProcessName = familyList[0].ProcessName;
            }
            return emfi;
        }

        /// <summary>
        /// Tests for a lock by opening the file for read/write with no sharing: success means no
        /// other handle has it open, and any exception, including denied access, counts as in use.
        /// The finally block closes the probe stream so the check itself does not keep the file
        /// locked.
        /// </summary>
        public static Boolean IsEMFileUsed(TRExternalMeterialFileInfo emfInfo)
        {
            String emPath = emfInfo.FilePath;
            if (!File.Exists(emPath))
            {
                // 文件不存在则 直接返回 可以视为未使用（互斥）
                return false;
            }
            FileStream fileStreamEM = null;
            Boolean used;
            try
            {
                fileStreamEM = File.Open(emPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                used = false;
            }
            catch (IOException)
            {
                used = true;
            }
            catch (System.Exception)
            {
                used = true;
            }
            finally
            {
                if (fileStreamEM != null)
                {
                    fileStreamEM.Close();
                }
            }
            return used;
        }

        /// <summary>
        /// Same probe as the overload above, taking the path directly.
        /// </summary>
        public static Boolean IsEMFileUsed(String emfPath)
        {
            String emPath = emfPath;
            if (!File.Exists(emPath))
            {
                // 文件不存在则 直接返回 可以视为未使用（互斥）
                return false;
            }
            FileStream fileStreamEM = null;
            Boolean used;
            try
            {
                fileStreamEM = File.Open(emPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                used = false;
            }
            catch (IOException)
            {
                used = true;
            }
            catch (System.Exception)
            {
                used = true;
            }
            finally
            {
                if (fileStreamEM != null)
                {
                    fileStreamEM.Close();
                }
            }
            return used;
        }

        public static Boolean ExistsEMProcess(TRExternalMeterialFileInfo emfInfo)
        {
            return ProcessHelper.ExsitsProcess(emfInfo.ProcessName);
        }

        /// <summary>
        /// Keeps first-seen order and skips repeats via List.Contains, so the names a, b, a give a,
        /// b; a null name appears at most once.
        /// </summary>
        public static List<String> GetDistinctEMProcessNames(IEnumerable<TRExternalMeterialFileInfo> trExternalMeterialFileInfos)
        {
            var processNames = new List<String>();
            foreach (var emfi in trExternalMeterialFileInfos)
            {
                if (processNames.Contains(emfi.ProcessName))
                {
                    continue;
                }
                processNames.Add(emfi.ProcessName);
            }
            return processNames;
        }

        /// <summary>
        /// 构造素材目录信息。
        /// 使用指定的素材名称与素材目录路径。
        /// </summary>
        /// <param name="meterialName"></param>
        /// <param name="dirPath"></param>
        public TRExternalMeterialDirInfo(String meterialName, String dirPath)
        {
            MeterialName = meterialName;
            // DirectoryInfo reads the file system on first access and then caches the result, so
            // GetExists and GetModifiedTime report that snapshot rather than live state.
            _dirInfo = new DirectoryInfo(dirPath);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// 素材目录路径。
        /// </summary>
        public String DirPath { get { return _dirInfo.FullName; } }

        #endregion Public Properties

        #region Public Methods

        public override Boolean GetExists()
        {
            return _dirInfo.Exists;
        }

        public override Int64 GetLength()
        {
            // Int64.MinValue marks that a directory has no length, as the null MD5 below marks
            // that it has no hash.
            return Int64.MinValue;
        }

        public override DateTime GetModifiedTime()
        {
            // Reports last write time for the modified time.
            return _dirInfo.LastWriteTime;
        }

        public override String GetMD5()
        {
            return null;
        }

        #endregion Public Methods

        #region Private Fields

        private DirectoryInfo _dirInfo;

        #endregion Private Fields

    }
}
