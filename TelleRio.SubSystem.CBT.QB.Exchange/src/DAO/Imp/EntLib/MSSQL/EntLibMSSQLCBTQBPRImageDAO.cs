/*
 * Moves rows of the CBT_QB_PR_IMAGES table on SQL Server for one DIV_VAL at a time. Rows can be
 * exported as an open reader, imported from a reader, deleted or inserted from entities. Each row
 * written carries only SID and DIV_VAL.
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

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLibMSSQL实现的针对CBT_QB_PR_IMAGES表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBPRImageDAO : EntLibMSSQLDAO, ICBTQBPRImageDAO
    {
        private const string TABLE_NAME = "CBT_QB_PR_IMAGES";

        public EntLibMSSQLCBTQBPRImageDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBPRImageDAO成员

        public int ImportPRImageRecords(IDataReader dataReader)
        {
            // Hands the table name and the TABLE_CBT_QB_PR_IMAGES field list to the inherited
            // ImportRecordsForEach and returns its result unchanged.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PR_IMAGES.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportPRImageRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeletePRImageRecordsByDivVal(string divVal)
        {
            // Returns how many rows were removed, which is 0 when the division has none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertPRImages(IEnumerable<CBT_QB_PR_IMAGE> entities)
        {
            // Only the two key columns are written, and each entity gets its own command carrying
            // both parameters.
            string sql = "insert into " + TABLE_NAME + "(SID,DIV_VAL) values(@SID,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_PR_IMAGE entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // For example, two entities that each insert one row return 2.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        #endregion
    }
}
