/*
 * Reports the current state of an external material file on disk: whether it exists, its size, its
 * last write time and its MD5 hash, plus the name of the process used to edit it. The wrapped
 * FileInfo is refreshed before each of the first three reads, so the results reflect the file as
 * it is now rather than when it was first inspected.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
    /// <summary>
    /// 外部素材文件的状态信息，及编辑它的进程名称。
    /// </summary>
    public class TRExternalMeterialFileInfo : TRExternalMeterialStatInfo
    {
        public TRExternalMeterialFileInfo(String meterialName, String filePath)
        {
            MeterialName = meterialName;
            _fileInfo = new FileInfo(filePath);
        }

        public String FilePath { get { return _fileInfo.FullName; } }

        public String ProcessName { get; set; }

        public override Boolean GetExists()
        {
            _fileInfo.Refresh();
            return _fileInfo.Exists;
        }

        public override Int64 GetLength()
        {
            _fileInfo.Refresh();
            return _fileInfo.Length;
        }

        public override DateTime GetModifiedTime()
        {
            _fileInfo.Refresh();
            return _fileInfo.LastWriteTime;
        }

        public override String GetMD5()
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(FilePath))
            {
                // The hash is written as uppercase hex without separators, so bytes 0A 1B become
                // "0A1B"; a 16-byte MD5 hash gives 32 characters.
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", String.Empty);
            }
        }

        private FileInfo _fileInfo;
    }
}
