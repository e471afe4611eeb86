/*
 * Abstract status of an external material: subclasses report whether it exists, its length, its
 * modified time and its MD5. A static helper builds the material's path from a parent directory
 * and the file name.
 */
using System;
using System.IO;
using TelleRio.Biz.Model.External.Application;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
    /// <summary>
    /// 外部素材（文件或目录）的状态信息：是否存在、大小、修改时间与MD5。
    /// </summary>
    public abstract class TRExternalMeterialStatInfo
    {
        /// <summary>
        /// 外部素材文件的路径：父目录下的素材文件名。
        /// </summary>
        public static String GetEMFilePath(ExternalMaterialAPPInfo emaInfo, String parentDirPath)
        {
            // Path.Combine returns the file name alone when that name is already rooted.
            return Path.Combine(parentDirPath, emaInfo.FileName);
        }

        public String MeterialName { get; protected set; }

        public abstract Boolean GetExists();

        public abstract Int64 GetLength();

        public abstract DateTime GetModifiedTime();

        public abstract String GetMD5();
    }
}
