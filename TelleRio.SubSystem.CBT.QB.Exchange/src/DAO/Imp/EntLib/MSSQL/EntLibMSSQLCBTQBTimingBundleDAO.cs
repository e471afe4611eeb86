/*
 * Handles the CBT_QB_TIMING_BUNDLES table on SQL Server, scoped by DIV_VAL. Export, import and
 * delete move a division in bulk, and inserts write one row per entity.
 * LoadTimingBundlesByPaperSID returns a paper's bundles sorted by SEQ as a finished list. Each
 * bundle carries a start and end page SEQ and a minimum and maximum duration, stored as integers.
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
    /// 基于EntLibMSSQL实现的针对CBT_QB_TIMING_BUNDLES表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBTimingBundleDAO : EntLibMSSQLDAO, ICBTQBTimingBundleDAO
    {
        private const string TABLE_NAME = "CBT_QB_TIMING_BUNDLES";

        public EntLibMSSQLCBTQBTimingBundleDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBTimingBundleDAO成员

        public int ImportTimingBundleRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_TIMING_BUNDLES.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportTimingBundleRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeleteTimingBundleRecordsByDivVal(string divVal)
        {
            // Returns the number of bundle rows removed; 0 when the division has none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertTimingBundles(IEnumerable<CBT_QB_TIMING_BUNDLE> entities)
        {
            // Nine named placeholders, each bound by name in the loop below; the fresh command per
            // entity keeps parameters from piling up.
            string sql = "insert into " + TABLE_NAME + "(SID,PAPER_SID,NAME,START_PAGE_SEQ,END_PAGE_SEQ,MIN_DURATION,MAX_DURATION,SEQ,DIV_VAL) values(@SID,@PAPER_SID,@NAME,@START_PAGE_SEQ,@END_PAGE_SEQ,@MIN_DURATION,@MAX_DURATION,@SEQ,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_TIMING_BUNDLE entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                // The page bounds and durations are bound as Int32. SEQ below is bound as
                // DbType.String.
                Database.AddInParameter(command, "START_PAGE_SEQ", DbType.Int32, entity.START_PAGE_SEQ);
                Database.AddInParameter(command, "END_PAGE_SEQ", DbType.Int32, entity.END_PAGE_SEQ);
                Database.AddInParameter(command, "MIN_DURATION", DbType.Int32, entity.MIN_DURATION);
                Database.AddInParameter(command, "MAX_DURATION", DbType.Int32, entity.MAX_DURATION);
                Database.AddInParameter(command, "SEQ", DbType.String, entity.SEQ);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // Sums the counts; for example, four bundles each inserting one row return 4.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_TIMING_BUNDLE> LoadTimingBundlesByPaperSID(string paperSID, string divVal)
        {
            // The paper SID is a bound parameter, and the division clause comes from DivVal with
            // an empty qualifier. Bundles come back ascending by SEQ; equal SEQ values have no
            // fixed order.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_TIMING_BUNDLES where PAPER_SID=@PAPER_SID and " + EntLibCBTQBSQL.DivVal("", divVal) + " order by SEQ");
            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                // MakeAllFromDataReader returns a full List, so the reader can be disposed before
                // the method returns.
                return CBT_QB_TIMING_BUNDLE.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}
