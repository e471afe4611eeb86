/*
 * Reads and writes rows of the WELSAVIO_CBT_MANAGERS table through the Enterprise Library Database
 * used by the base class. Every method builds a parameterized SQL text command and binds its
 * values by name. It then either executes the command for an affected-row count or hands an open
 * reader to the WELSAVIO_CBT_MANAGER mappers. Each update method changes one column keyed by SID,
 * so callers change a password, name or using state independently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 考试管理员:考试管理员对象实体DAO（EntLib MSSQL实现)
    /// </summary>
    public class EntLibMSSQLNCRECBTManagerDAO : EntLibMSSQLDAO, INCRECBTManagerDAO
    {
        /// <summary>
        /// The connection string goes straight to the base constructor, and this class keeps no
        /// state of its own.
        /// </summary>
        public EntLibMSSQLNCRECBTManagerDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery, which is 1 when the row is
        /// inserted. USING_STATE is bound as Int32, while every other column is bound as a string.
        /// </summary>
        public int InsertManager(WELSAVIO_CBT_MANAGER entity)
        {
            string sql = "insert into WELSAVIO_CBT_MANAGERS(SID,USERNAME,PASSWORD,NAME,USING_STATE,ROLE) values(@SID,@USERNAME,@PASSWORD,@NAME,@USING_STATE,@ROLE)";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd, "USERNAME", DbType.String, entity.USERNAME);
            Database.AddInParameter(cmd, "PASSWORD", DbType.String, entity.PASSWORD);
            Database.AddInParameter(cmd, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, entity.USING_STATE);
            Database.AddInParameter(cmd, "ROLE", DbType.String, entity.ROLE);
            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns the number of rows whose SID matched, so 0 means no manager had that SID and
        /// nothing changed. The name and using-state updates below behave the same way.
        /// </summary>
        public int UpdateManagerPasswordBySID(string accountSID, string password)
        {
            string sql = "update WELSAVIO_CBT_MANAGERS set PASSWORD=@PASSWORD where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, accountSID);
            Database.AddInParameter(cmd, "PASSWORD", DbType.String, password);
            return Database.ExecuteNonQuery(cmd);
        }

        public int UpdateManagerNameBySID(string accountSID, string name)
        {
            string sql = "update WELSAVIO_CBT_MANAGERS set NAME=@NAME where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, accountSID);
            Database.AddInParameter(cmd, "NAME", DbType.String, name);
            return Database.ExecuteNonQuery(cmd);
        }

        public int UpdateManagerUsingStateBySID(string accountSID, int usingState)
        {
            string sql = "update WELSAVIO_CBT_MANAGERS set USING_STATE=@USING_STATE where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, accountSID);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);
            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Reads the whole table with no filter or ORDER BY, so the row order is whatever the
        /// server returns.
        /// </summary>
        public List<WELSAVIO_CBT_MANAGER> LoadManagers()
        {
            string sql = "select * from WELSAVIO_CBT_MANAGERS";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            // The reader is disposed when the using block exits, so the mapper has to finish
            // reading before the result leaves the block. Both single-row loads below follow the
            // same pattern.
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_MANAGER.MakeAllFromDataReader(reader);
            }
        }

        public WELSAVIO_CBT_MANAGER LoadManagerBySID(string accountSID)
        {
            string sql = "select * from WELSAVIO_CBT_MANAGERS where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, accountSID);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_MANAGER.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Matches on USERNAME alone, so the result depends on how the mapper treats zero or
        /// several matching rows.
        /// </summary>
        public WELSAVIO_CBT_MANAGER LoadManagerByUsername(string username)
        {
            string sql = "select * from WELSAVIO_CBT_MANAGERS where USERNAME=@USERNAME";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "USERNAME", DbType.String, username);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_MANAGER.MakeFromDataReader(reader);
            }
        }

    }
}
