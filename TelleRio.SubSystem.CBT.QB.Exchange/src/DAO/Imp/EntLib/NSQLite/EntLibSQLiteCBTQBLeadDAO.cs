/*
 * Reads and writes the lead table on SQLite through Enterprise Library. Export, delete and insert
 * pass their SQL to the base class helpers ExecuteReaderBySql and ExecuteNonQueryBySql, together
 * with a delegate that adds parameters to the command. Export and delete filter on DIV_VAL, insert
 * issues one statement per lead and sums the results, and import goes to the base helper with the
 * lead table's field list.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 素材库Lead的EnterpriseLibrary,SQLite的实现
    /// </summary>
    public class EntLibSQLiteCBTQBLeadDAO
        : EntLibSQLiteDAO
        , ICBTQBLeadDAO
    {
        public EntLibSQLiteCBTQBLeadDAO(string connectionString)
            : base(connectionString)
        { }

        #region ICBTQBLeadDAO Members

        public int ImportLeadRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(
                dataReader, EntityCBTQBLeads.NAME,
                TABLE_CBT_QB_LEADS.GetFields());
        }

        public IDataReader ExportLeadRecordsByDivVal(string divVal)
        {
            string sql = "select * from " + EntityCBTQBLeads.NAME
                + " where " + EntityCBTQBLeads.DIV_VAL + "=@" + EntityCBTQBLeads.DIV_VAL;
            // The anonymous method captures divVal and binds it as the DIV_VAL parameter of the
            // command it receives; the returned reader is the caller's to dispose.
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, EntityCBTQBLeads.DIV_VAL, DbType.String, divVal);
            });
        }

        public int DeleteLeadRecordsByDivVal(string divVal)
        {
            string sql = "delete from " + EntityCBTQBLeads.NAME
                + " where " + EntityCBTQBLeads.DIV_VAL + "=@" + EntityCBTQBLeads.DIV_VAL;
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, EntityCBTQBLeads.DIV_VAL, DbType.String, divVal);
            });
        }

        public int InsertLeads(IEnumerable<CBT_QB_LEAD> entities)
        {
            // Column names double as parameter names, so the five AddInParameter calls below must
            // use the same constants as this list.
            string sql = "insert into " + EntityCBTQBLeads.NAME
                + "(" + EntityCBTQBLeads.SID + "," + EntityCBTQBLeads.BODY
                + "," + EntityCBTQBLeads.SEQ + "," + EntityCBTQBLeads.PAPER_SID
                + "," + EntityCBTQBLeads.DIV_VAL + ") "
                + "values(@" + EntityCBTQBLeads.SID + ",@" + EntityCBTQBLeads.BODY
                + ",@" + EntityCBTQBLeads.SEQ + ",@" + EntityCBTQBLeads.PAPER_SID
                + ",@" + EntityCBTQBLeads.DIV_VAL + ")";
            int count = 0;
            foreach (CBT_QB_LEAD entity in entities)
            {
                // Each pass gives the helper the same SQL and a new delegate that binds the
                // current lead's SID, BODY, SEQ, PAPER_SID and DIV_VAL. The results are summed, so
                // two leads that each insert one row return 2, and an empty sequence returns 0.
                count += this.ExecuteNonQueryBySql(
                    sql, delegate(DbCommand command)
                    {
                        this.Database.AddInParameter(command, EntityCBTQBLeads.SID, DbType.String, entity.SID);
                        this.Database.AddInParameter(command, EntityCBTQBLeads.BODY, DbType.String, entity.BODY);
                        this.Database.AddInParameter(command, EntityCBTQBLeads.SEQ, DbType.Int32, entity.SEQ);
                        this.Database.AddInParameter(command, EntityCBTQBLeads.PAPER_SID, DbType.String, entity.PAPER_SID);
                        this.Database.AddInParameter(command, EntityCBTQBLeads.DIV_VAL, DbType.String, entity.DIV_VAL);
                    });
            }
            return count;
        }

        #endregion
    }
}
