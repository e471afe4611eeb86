/*
 * Reads the current time from SQL Server by running select getdate() and converting the scalar
 * through SQLValue. Callers therefore get the database server's clock, not the local machine's.
 */
using System;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 数据库时钟(EntLib + SQL Server 实现)
    /// </summary>
    public class EntLibMSSQLCBTClockingDAO : EntLibMSSQLDAO, ICBTClockingDAO
    {
        public EntLibMSSQLCBTClockingDAO(string connectionString)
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
