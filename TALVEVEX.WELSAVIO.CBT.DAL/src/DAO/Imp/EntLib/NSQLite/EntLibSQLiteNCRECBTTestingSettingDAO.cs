#region 程序集引用
//系统默认引用
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

//框架文件
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.Infrastructure.DataType;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Util.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
#endregion

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// EntLibSQLiteNCRECBTTestingSettingDAO。
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingSettingDAO
        : EntLibSQLiteDAO, INCRECBTTestingSettingDAO
    {
        /// <summary>
        /// EntLibSQLiteNCRECBTTestingSettingDAO的构造函数。
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibSQLiteNCRECBTTestingSettingDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 获取设置项列表
        /// </summary>
        /// <returns>设置项列表</returns>
        public List<WELSAVIO_CBT_TESTING_SETTING> LoadSettingList()
        {
            // The query has no WHERE clause and no ORDER BY, so every settings row comes back in
            // whatever order SQLite yields, and select * hands the entity mapper all columns.
            string sql = "select * from WELSAVIO_CBT_TT_SETT";
            // Null is passed for the parameters, which fits a query with no placeholders. The
            // using block disposes the reader once mapping finishes, even if mapping throws.
            using (IDataReader reader = ExecuteReaderBySql(sql, null))
            {
                // The whole result set is read into the list inside the using block, before the
                // reader is disposed.
                return WELSAVIO_CBT_TESTING_SETTING.MakeAllFromDataReader(reader);
            }
        }
    }
}
