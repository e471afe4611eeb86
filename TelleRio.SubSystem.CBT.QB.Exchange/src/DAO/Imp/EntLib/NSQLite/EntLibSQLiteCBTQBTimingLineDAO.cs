/*
 * Stores and retrieves timing line rows in the SQLite table CBT_QB_TIMG_LINES during data
 * exchange. Rows can be bulk-imported from a data reader through the base class's
 * ImportRecordsForEach, or exported or deleted by DIV_VAL. They can also be inserted from entities
 * carrying SID, PAPER_SID and DIV_VAL. Statements run through ExecuteReaderBySql and
 * ExecuteNonQueryBySql, with a delegate that adds the parameters to the command those helpers
 * build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBTimingLineDAO : EntLibSQLiteDAO, ICBTQBTimingLineDAO
    {
        private const string TABLE_NAME = "CBT_QB_TIMG_LINES";

        public EntLibSQLiteCBTQBTimingLineDAO(string connectionString)
            : base(connectionString)
        {
        }
        
        #region ICBTQBTimingLineDAO成员

        public int ImportTimingLineRecords(IDataReader dataReader)
        {
            // Passes the reader, the table name and the TABLE_CBT_QB_TIMING_LINES field list to
            // ImportRecordsForEach, and returns its result.
            return this.ImportRecordsForEach(dataReader, TABLE_NAME,
                TABLE_CBT_QB_TIMING_LINES.GetFields());
        }

        public IDataReader ExportTimingLineRecordsByDivVal(string divVal)
        {
            string strSql = "select * from " + TABLE_NAME + " where " +
                CBT_QB_TIMING_LINES.DIV_VAL + "=@" + CBT_QB_TIMING_LINES.DIV_VAL;

            // The reader is returned open and unread, for the caller to read and dispose.
            return this.ExecuteReaderBySql(strSql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, CBT_QB_TIMING_LINES.DIV_VAL, DbType.String, divVal);
            });

        }

        public int DeleteTimingLineRecordsByDivVal(string divVal)
        {
            string strSql = "delete from " + TABLE_NAME + " where " +
                CBT_QB_TIMING_LINES.DIV_VAL + "=@" + CBT_QB_TIMING_LINES.DIV_VAL;

            // Returns how many rows with this DIV_VAL were removed, which is zero when none match.
            return this.ExecuteNonQueryBySql(strSql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, CBT_QB_TIMING_LINES.DIV_VAL, DbType.String, divVal);
            }, null);

        }

        public int InsertTimingLines(IEnumerable<CBT_QB_TIMING_LINE> entities)
        {
            string strSql = "insert into " + TABLE_NAME +
                "(" + CBT_QB_TIMING_LINES.SID + "," +
                CBT_QB_TIMING_LINES.PAPER_SID + "," +
                CBT_QB_TIMING_LINES.DIV_VAL +
                ") values(@" + CBT_QB_TIMING_LINES.SID +
                ",@" + CBT_QB_TIMING_LINES.PAPER_SID +
                ",@" + CBT_QB_TIMING_LINES.DIV_VAL + ")";
            // Counts from each per-entity insert are added up; two entities inserting one row each
            // return 2, and an empty sequence returns 0.
            int nRetVal = 0;
            foreach (CBT_QB_TIMING_LINE entity in entities)
            {
                // Each entity runs as its own statement, and only SID, PAPER_SID and DIV_VAL are
                // written, all bound as strings.
                nRetVal += this.ExecuteNonQueryBySql(strSql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, CBT_QB_TIMING_LINES.SID, DbType.String, entity.SID);
                    this.Database.AddInParameter(command, CBT_QB_TIMING_LINES.PAPER_SID, DbType.String, entity.PAPER_SID);
                    this.Database.AddInParameter(command, CBT_QB_TIMING_LINES.DIV_VAL, DbType.String, entity.DIV_VAL);
                }, null);
            }
            return nRetVal;
        }

        #endregion
    }
}
