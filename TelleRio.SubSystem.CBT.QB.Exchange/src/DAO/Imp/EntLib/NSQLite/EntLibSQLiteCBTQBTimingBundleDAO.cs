/*
 * Reads and writes the CBT_QB_TIMG_BUNDS table of a SQLite store, whose rows carry PAPER_SID, a
 * START_PAGE_SEQ to END_PAGE_SEQ range and MIN_DURATION and MAX_DURATION values. Import, export
 * and delete follow the same DIV_VAL partition pattern as the other SQLite DAOs here, and inserts
 * run one parameterized statement per entity. LoadTimingBundlesByPaperSID returns the rows of one
 * paper in one partition as a list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBTimingBundleDAO : EntLibSQLiteDAO, ICBTQBTimingBundleDAO
    {
        public EntLibSQLiteCBTQBTimingBundleDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int ImportTimingBundleRecords(System.Data.IDataReader dataReader)
        {
            // The column list comes from TABLE_CBT_QB_TIMING_BUNDLES, while the rows go to the
            // table named CBT_QB_TIMG_BUNDS.
            return ImportRecordsForEach(dataReader, "CBT_QB_TIMG_BUNDS", TABLE_CBT_QB_TIMING_BUNDLES.GetFields());
        }

        public System.Data.IDataReader ExportTimingBundleRecordsByDivVal(string divVal)
        {
            String sql = @"select * from CBT_QB_TIMG_BUNDS where DIV_VAL=@DIV_VAL";
            // The open reader is returned to the caller, who must dispose it.
            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            });
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="divVal">DIV_VAL</param>
        public int DeleteTimingBundleRecordsByDivVal(string divVal)
        {
            string sql = @"delete from CBT_QB_TIMG_BUNDS where DIV_VAL=@DIV_VAL";
            // Removes the whole partition at once, and the result is the affected row count.
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            }, null);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="entities">计时规则</param>
        public int InsertTimingBundles(IEnumerable<CBT_QB_TIMING_BUNDLE> entities)
        {
            String sql = @"insert into CBT_QB_TIMG_BUNDS(SID,PAPER_SID,NAME,START_PAGE_SEQ,END_PAGE_SEQ,MIN_DURATION,MAX_DURATION,SEQ,DIV_VAL) values(@SID,@PAPER_SID,@NAME,@START_PAGE_SEQ,@END_PAGE_SEQ,@MIN_DURATION,@MAX_DURATION,@SEQ,@DIV_VAL)";
            // Sums the per-statement results, and an empty sequence returns 0 with no statement
            // run.
            int count = 0;
            foreach (var entity in entities)
            {
                // Each entity is inserted with its own command, and the callback captures that
                // entity's values.
                count += this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "PAPER_SID", System.Data.DbType.String, entity.PAPER_SID);
                    this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, "START_PAGE_SEQ", System.Data.DbType.Int32, entity.START_PAGE_SEQ);
                    this.Database.AddInParameter(command, "END_PAGE_SEQ", System.Data.DbType.Int32, entity.END_PAGE_SEQ);
                    this.Database.AddInParameter(command, "MIN_DURATION", System.Data.DbType.Int32, entity.MIN_DURATION);
                    this.Database.AddInParameter(command, "MAX_DURATION", System.Data.DbType.Int32, entity.MAX_DURATION);
                    this.Database.AddInParameter(command, "SEQ", System.Data.DbType.Int32, entity.SEQ);
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, entity.DIV_VAL);
                }, null);
            }
            return count;
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="paperSID">试卷</param>
        /// <param name="divVal">资源片段登记</param>
        public List<CBT_QB_TIMING_BUNDLE> LoadTimingBundlesByPaperSID(string paperSID, string divVal)
        {
            // A null divVal becomes DIV_VAL is null with no @DIV_VAL parameter, since = never
            // matches null. There is no order by, so the list comes back in whatever order SQLite
            // yields the rows.
            String sql = "select * from CBT_QB_TIMG_BUNDS where PAPER_SID=@PAPER_SID and " + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL");
            using (IDataReader reader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER_SID", System.Data.DbType.String, paperSID);
                // Binds @DIV_VAL only in the branch whose SQL mentions it.
                if (divVal != null)
                {
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
                }
            }))
            {
                // Reads every row into a list, which is empty when nothing matches. The using
                // block disposes the reader once the list is built.
                return CBT_QB_TIMING_BUNDLE.MakeAllFromDataReader(reader);
            }
        }
    }
}
