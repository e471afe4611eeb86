/*
 * Reads and writes the CBT_QB_PAPER_ITEM_POOLS table on SQL Server through the Enterprise Library
 * Database inherited from EntLibMSSQLDAO. Rows are grouped by DIV_VAL. A whole division can be
 * exported as a reader, deleted, or imported from another reader. InsertPaperItemPools and
 * LoadPaperItemPoolsByPaperSID work on typed entities instead. The query methods each build their
 * own command with GetSqlStringCommand and bind values as parameters, except the DIV_VAL filter of
 * the load, which is appended as SQL text.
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
    public class EntLibMSSQLCBTQBPaperItemPoolDAO : EntLibMSSQLDAO, ICBTQBPaperItemPoolDAO
    {
        public EntLibMSSQLCBTQBPaperItemPoolDAO(string connectionString) : base(connectionString) { }

        #region ICBTQBPaperItemPoolDAO 成员

        /// <summary>
        /// Hands the reader to the inherited ImportRecordsForEach along with the table name and the
        /// column list from TABLE_CBT_QB_PAPER_ITEM_POOLS; the returned count is whatever that
        /// helper reports.
        /// </summary>
        public int ImportPaperItemPoolRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_QB_PAPER_ITEM_POOLS",
                                        TABLE_CBT_QB_PAPER_ITEM_POOLS.GetFields());
        }

        public IDataReader ExportPaperItemPoolRecordsByDivVal(string divVal)
        {
            const string sql = "select * from CBT_QB_PAPER_ITEM_POOLS where DIV_VAL=@DIV_VAL";

            var command = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            // The reader is returned open and not wrapped in a using block, so the caller owns it
            // and must dispose it.
            return Database.ExecuteReader(command);
        }

        public int DeletePaperItemPoolRecordsByDivVal(string divVal)
        {
            const string sql = "delete from CBT_QB_PAPER_ITEM_POOLS where DIV_VAL=@DIV_VAL";

            var command = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);

            // Returns the number of rows removed, which is zero when the division has none.
            return Database.ExecuteNonQuery(command);
        }

        public int InsertPaperItemPools(IEnumerable<CBT_QB_PAPER_ITEM_POOL> entities)
        {
            const string sql =
                "insert into CBT_QB_PAPER_ITEM_POOLS(SID,PAPER_SID,NAME,DIV_VAL) values(@SID,@PAPER_SID,@NAME,@DIV_VAL)";

            var result = 0;

            foreach (var entity in entities)
            {
                // A new command is created for each entity so that each insert gets its own four
                // parameters.
                var command = GetSqlStringCommand(Database, sql);

                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "PAPER_SID", DbType.String, entity.PAPER_SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);

                // Row counts add up per entity: three entities each inserting one row give 3, and
                // an empty sequence gives 0. No transaction is opened here, so a failure partway
                // leaves the earlier rows inserted.
                result += Database.ExecuteNonQuery(command);
            }

            return result;
        }

        public List<CBT_QB_PAPER_ITEM_POOL> LoadPaperItemPoolsByPaperSID(string paperSID, string divVal)
        {
            // Only PAPER_SID is bound as a parameter; the DIV_VAL condition produced by
            // SQLHelper.FormatFieldPairWithNull is spliced into the SQL text.
            var sql = "select * from CBT_QB_PAPER_ITEM_POOLS where PAPER_SID=@PAPER_SID and " + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            var command = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);

            // The using block disposes the reader once MakeAllFromDataReader has built the list,
            // so callers receive a plain list and no open reader.
            using (var dataReader = Database.ExecuteReader(command))
            {
                return CBT_QB_PAPER_ITEM_POOL.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}
