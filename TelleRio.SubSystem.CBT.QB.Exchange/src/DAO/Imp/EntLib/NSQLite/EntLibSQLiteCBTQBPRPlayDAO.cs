/*
 * Imports, exports, deletes and inserts PR play rows of one SQLite package, each call scoped by
 * division value (DIV_VAL). Import passes a caller's reader and the table's field list to the base
 * ImportRecordsForEach, and export returns an open reader. Delete and insert run parameterised
 * commands and return row counts. There is no load method.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于EntLibSQLite实现的针对CBT_QB_PR_PLAYS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBPRPlayDAO : EntLibSQLiteDAO, ICBTQBPRPlayDAO
    {
        /// <summary>
        /// Shared by all four members, so this is the only place the table name appears here.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_PR_PLAYS";

        public EntLibSQLiteCBTQBPRPlayDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBPRPlayDAO成员

        public int ImportPRPlayRecords(IDataReader dataReader)
        {
            // The reader is passed on and not disposed here; the columns come from
            // TABLE_CBT_QB_PR_PLAYS.GetFields().
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PR_PLAYS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportPRPlayRecordsByDivVal(string divVal)
        {
            // divVal is bound as a parameter and compared as literal text.
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeletePRPlayRecordsByDivVal(string divVal)
        {
            // Returns the number of rows removed, which is 0 if the division has none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertPRPlays(IEnumerable<CBT_QB_PR_PLAY> entities)
        {
            // Reused for every entity. TIMING_LINE_SID and ITEM_RESOURCE_SID are stored as given,
            // and nothing here checks that the referenced rows exist.
            string sql = "insert into " + TABLE_NAME + "(SID,DELAY_SECONDS,TIMING_LINE_SID,ITEM_RESOURCE_SID,DIV_VAL) values(@SID,@DELAY_SECONDS,@TIMING_LINE_SID,@ITEM_RESOURCE_SID,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_PR_PLAY entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "DELAY_SECONDS", DbType.Int32, entity.DELAY_SECONDS);
                Database.AddInParameter(command, "TIMING_LINE_SID", DbType.String, entity.TIMING_LINE_SID);
                Database.AddInParameter(command, "ITEM_RESOURCE_SID", DbType.String, entity.ITEM_RESOURCE_SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // This is the sum of the per-row results, so inserting 4 entities gives 4. An
                // exception mid-loop leaves the earlier rows in place.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        #endregion
    }
}
