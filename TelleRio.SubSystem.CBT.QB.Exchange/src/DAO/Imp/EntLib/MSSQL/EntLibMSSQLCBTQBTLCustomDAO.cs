/*
 * Moves rows of the CBT_QB_TL_CUSTOMS table between callers and a SQL Server database. The class
 * follows the same pattern as the item-family access class: bulk import through the base class, an
 * export reader filtered by DIV_VAL, a delete scoped to DIV_VAL, and row-by-row insert of
 * entities.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTQBTLCustomDAO : EntLibMSSQLDAO, ICBTQBTLCustomDAO
    {
        public EntLibMSSQLCBTQBTLCustomDAO(String connectionString)
            : base(connectionString)
        {
        }

        public int ImportTLCustomRecords(IDataReader dataReader)
        {
            // Column names come from TABLE_CBT_QB_TL_CUSTOMS.GetFields(), and the table name given
            // here must match the one used by the other statements.
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_TL_CUSTOMS",
                TABLE_CBT_QB_TL_CUSTOMS.GetFields());
        }

        /// <summary>
        /// The equality test has no null branch, so passing null for divVal does not select rows
        /// whose DIV_VAL is null. The returned reader is open and must be disposed by the caller.
        /// </summary>
        public IDataReader ExportTLCustomRecordsByDivVal(String divVal)
        {
            String SQL = "select * from CBT_QB_TL_CUSTOMS where DIV_VAL=@DIV_VAL";

            DbCommand command = this.GetSqlStringCommand(base.Database, SQL);

            this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            return this.Database.ExecuteReader(command);
        }

        /// <summary>
        /// Returns the number of rows removed. Because divVal is bound as a parameter, its text is
        /// never spliced into the SQL.
        /// </summary>
        public int DeleteTLCustomRecordsByDivVal(String divVal)
        {
            String SQL = "delete from CBT_QB_TL_CUSTOMS where DIV_VAL=@DIV_VAL";

            DbCommand command = this.GetSqlStringCommand(base.Database, SQL);

            this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            return this.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// SID, NAME, both page sequences and DIV_VAL are bound for each entity, with the page
        /// sequences typed Int32. The result is the summed row count of one insert per entity, or 0
        /// for an empty sequence.
        /// </summary>
        public int InsertTLCustoms(IEnumerable<CBT_QB_TL_CUSTOM> entities)
        {
            String SQL = "insert into CBT_QB_TL_CUSTOMS(SID,NAME,START_PAGE_SEQ,END_PAGE_SEQ,DIV_VAL) values(@SID,@NAME,@START_PAGE_SEQ,@END_PAGE_SEQ,@DIV_VAL)";

            int rowAffect = 0;

            foreach (CBT_QB_TL_CUSTOM entity in entities)
            {
                DbCommand command = this.GetSqlStringCommand(base.Database, SQL);

                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                this.Database.AddInParameter(command, "START_PAGE_SEQ", DbType.Int32, entity.START_PAGE_SEQ);
                this.Database.AddInParameter(command, "END_PAGE_SEQ", DbType.Int32, entity.END_PAGE_SEQ);
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);

                rowAffect += this.Database.ExecuteNonQuery(command);
            }

            return rowAffect;
        }
    }
}
