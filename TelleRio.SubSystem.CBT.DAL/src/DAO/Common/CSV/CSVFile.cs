/*
 * Creates an empty file at the given path and reports whether it exists afterwards.
 */
using System;
using System.IO;

using TelleRio.SubSystem.CBT.DAL.Exception;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.CSV
{
    /// <summary>
    /// CSV文件操作类。
    /// </summary>
    public class CSVFile
    {
        /// <summary>
        /// 创建空的CSV文件，不写入任何内容
        /// </summary>
        /// <param name="filePath">CSV文件路径</param>
        public static bool CreateFileWithEmpty(String filePath)
        {
            // Close releases the handle that File.Create opens. If the file already exists, it is
            // truncated to zero length.
            File.Create(filePath).Close();
            return File.Exists(filePath);
        }
    }
}
