/*
 * Reads and writes the CBT_QB_PAPER_RESOURCES table on SQL Server, where each row carries a binary
 * DATA payload with its extension, name, size and creation date for a paper. Work is scoped by
 * DIV_VAL: a division can be exported as an open reader, deleted, or filled again through the base
 * import using the column list from TABLE_CBT_QB_PAPER_RESOURCES. Typed entities go in through
 * InsertPaperResources, one command per row. They come back through LoadPaperResourcesByPaperSID,
 * which filters by paper and division.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTQBPaperResourceDAO : EntLibMSSQLDAO, ICBTQBPaperResourceDAO
    {
        public EntLibMSSQLCBTQBPaperResourceDAO(string connectionString) : base(connectionString) { }

        #region ICBTQBPaperResourceDAO 成员

        public int ImportPaperResourceRecords(IDataReader dataReader)
        {
            // Passes the reader, table name and field list to the inherited ImportRecordsForEach;
            // the count returned is that helper's.
            return ImportRecordsForEach(dataReader, "CBT_QB_PAPER_RESOURCES", TABLE_CBT_QB_PAPER_RESOURCES.GetFields());
        }

        public IDataReader ExportPaperResourceRecordsByDivVal(string divVal)
        {
            const string sql = "select * from CBT_QB_PAPER_RESOURCES where DIV_VAL=@DIV_VAL";

            var command = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            
            // Returned without a using block, so the caller must read the reader and then dispose
            // it.
            return Database.ExecuteReader(command);
        }

        public int DeletePaperResourceRecordsByDivVal(string divVal)
        {
            const string sql = "delete from CBT_QB_PAPER_RESOURCES where DIV_VAL=@DIV_VAL";

            var command = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            // Yields the number of deleted rows, which is zero when nothing matches divVal.
            return Database.ExecuteNonQuery(command);
        }

        public int InsertPaperResources(IEnumerable<CBT_QB_PAPER_RESOURCE> entities)
        {
            const string sql =
                "insert into CBT_QB_PAPER_RESOURCES(SID,DATA,EXTENSION,PAPER_SID,NAME,CREATE_DATE,SIZE,DIV_VAL) " +
                "values(@SID,@DATA,@EXTENSION,@PAPER_SID,@NAME,@CREATE_DATE,@SIZE,@DIV_VAL)";

            var result = 0;

            foreach (var entity in entities)
            {
                var command = GetSqlStringCommand(Database, sql);

                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                // The binary payload here and the date below go through SQLValue.FromBinary and
                // SQLValue.FromDateTime before binding, while the string and integer fields are
                // bound as they are.
                Database.AddInParameter(command, "DATA", DbType.Binary, SQLValue.FromBinary(entity.DATA));
                Database.AddInParameter(command, "EXTENSION", DbType.String, entity.EXTENSION);
                Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CREATE_DATE", DbType.DateTime, SQLValue.FromDateTime(entity.CREATE_DATE));
                Database.AddInParameter(command, "SIZE", DbType.Int32, entity.SIZE);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);

                // Sums the per-entity counts, so two resources give 2. Rows are sent one at a time
                // with no transaction here, so an error leaves the earlier rows in place.
                result += Database.ExecuteNonQuery(command);
            }

            return result;
        }

        public List<CBT_QB_PAPER_RESOURCE> LoadPaperResourcesByPaperSID(string paperSID, string divVal)
        {
            // PAPER_SID is a bound parameter, but the DIV_VAL test from
            // SQLHelper.FormatFieldPairWithNull becomes part of the SQL string itself.
            var sql = "select * from CBT_QB_PAPER_RESOURCES where PAPER_SID=@PAPER_SID and " + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            var command = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);

            // The reader is disposed as soon as MakeAllFromDataReader returns the materialized
            // list.
            using (var dataReader = Database.ExecuteReader(command))
            {
                return CBT_QB_PAPER_RESOURCE.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}
