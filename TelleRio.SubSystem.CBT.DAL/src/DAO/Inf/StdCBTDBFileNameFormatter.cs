/*
 * Builds a backup file name from a database name and the current local time, to the second, ending
 * in ".bak".
 */
using System;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// 标准数据库文件命名格式
    /// </summary>
    public class STDCBTDBFileNameFormatter : ICBTDBFileNameFormatter
    {
        public string FormatDBFileName(string dbName)
        {
            // Two calls for one database within the same second give the same name.
            return String.Format("{0}_{1}.bak", 
                dbName, 
                DateTime.Now.ToString("yyyyMMddHHmmss"));
        }
    }
}
