/*
 * Reads the current time from SQLite with select getdate() and converts the scalar through
 * SQLValue. SQLite has no built-in getdate, so this works only where a function of that name is
 * registered on the connection.
 */
using System;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 数据库时钟(EntLib + SQLite 实现，getdate 由 NSQLiteDatabase 注册)
    /// </summary>
    public class EntLibSQLiteCBTClockingDAO : EntLibSQLiteDAO, ICBTClockingDAO
    {
        public EntLibSQLiteCBTClockingDAO(string connectionString)
            : base(connectionString)
        {
        }

        public DateTime LoadCurrentTime()
        {
            DbCommand cmd = GetSqlStringCommand(Database, "select getdate()");
            return SQLValue.GetDateTime(Database.ExecuteScalar(cmd));
        }
    }
}
