/*
 * Handles the CBT_QB_POOL_ITEM_REFS link table on SQLite, where each row ties an item SID to a
 * pool SID within a DIV_VAL division. Export, delete and import act on a whole division, or on a
 * chosen set of items through the shared EntLibCBTQBSQL helper. InsertPoolItemRefers writes
 * entities one command at a time. The two load methods join the links to a pools table on pool
 * SID, filtered by paper. One returns the links grouped per pool, the other a flat list of item
 * SIDs. Commands are built by the inherited ExecuteReaderBySql and ExecuteNonQueryBySql, which
 * receive a callback that binds parameters.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBPoolItemReferDAO : EntLibSQLiteDAO, ICBTQBPoolItemReferDAO
    {
        public EntLibSQLiteCBTQBPoolItemReferDAO(string connectionString) : base(connectionString) { }

        #region ICBTQBPoolItemReferDAO 成员

        public int ImportPoolItemReferRecords(IDataReader dataReader)
        {
            // The table name passed is CBT_QB_POOL_ITEM_REFS, with the columns from
            // TABLE_CBT_QB_POOL_ITEM_REFERS.
            return ImportRecordsForEach(dataReader, "CBT_QB_POOL_ITEM_REFS",
                                        TABLE_CBT_QB_POOL_ITEM_REFERS.GetFields());
        }

        public IDataReader ExportPoolItemReferRecordsByDivVal(string divVal)
        {
            const string sql = "select * from CBT_QB_POOL_ITEM_REFS where DIV_VAL=@DIV_VAL";
            // The reader is handed back open, and disposing it is up to the caller.
            return ExecuteReaderBySql(sql, command => { Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal); });
        }

        public int DeletePoolItemReferRecordsByDivVal(string divVal)
        {
            const string sql = "delete from CBT_QB_POOL_ITEM_REFS where DIV_VAL=@DIV_VAL";
            // Returns how many link rows were removed for the division.
            return ExecuteNonQueryBySql(sql, command => { Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal); });
        }

        public int InsertPoolItemRefers(IEnumerable<CBT_QB_POOL_ITEM_REFER> entities)
        {
            const string sql =
                "insert into CBT_QB_POOL_ITEM_REFS(POOL_SID,ITEM_SID,DIV_VAL) values(@POOL_SID,@ITEM_SID,@DIV_VAL)";

            var result = 0;

            foreach (var entity in entities)
            {
                // Adds each insert's row count, so two links give 2. No transaction is used here,
                // so a failing row leaves the earlier ones stored.
                result += ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "POOL_SID", DbType.String, entity.POOL_SID);
                        Database.AddInParameter(command, "ITEM_SID", DbType.String, entity.ITEM_SID);
                        Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                    });
            }

            return result;
        }

        public Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>> LoadPoolItemRefersByPaperSID(string paperSID, string divVal)
        {
            var result = new Dictionary<string, List<CBT_QB_POOL_ITEM_REFER>>();

            // The join keeps only links whose pool has this paper. DIV_VAL is checked on the pool
            // side, with the clause from SQLHelper.FormatFieldPairWithNull appended after the
            // pips. prefix as SQL text; PAPER_SID is bound as a parameter.
            var where = "select pirs.* from CBT_QB_PAPE_ITEM_POOLS pips,CBT_QB_POOL_ITEM_REFS pirs " +
                        "where pips.SID=pirs.POOL_SID and pips.PAPER_SID=@PAPER_SID and pips." + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            using (var dataReader = ExecuteReaderBySql(where, command =>
            {
                Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            }))
            {
                while (dataReader.Read())
                {
                    var poolItemRefer = CBT_QB_POOL_ITEM_REFER.ReadFromDataReader(dataReader);

                    // Groups rows by POOL_SID, creating each list the first time its pool is seen.
                    // Rows (P1,I1), (P1,I2), (P2,I3) give {P1: [I1, I2], P2: [I3]}. No rows yields
                    // an empty dictionary, not null.
                    if (!result.ContainsKey(poolItemRefer.POOL_SID))
                    {
                        result.Add(poolItemRefer.POOL_SID, new List<CBT_QB_POOL_ITEM_REFER>());
                    }

                    result[poolItemRefer.POOL_SID].Add(poolItemRefer);
                }

                return result;
            }
        }

        public List<string> LoadItemSIDsByPaperSID(string paperSID, string divVal)
        {
            var result = new List<string>();

            // PAPER_SID is selected too, but only ITEM_SID is read below.
            var sql = "select pips.PAPER_SID,pirs.ITEM_SID " +
                      "from CBT_QB_PAPE_ITEM_POOLS pips,CBT_QB_POOL_ITEM_REFS pirs " +
                      "where pips.SID=pirs.POOL_SID and pips.PAPER_SID=@PAPER_SID and pips." + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            using (var dataReader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
            }))
            {
                while (dataReader.Read())
                {
                    // Items are added in reader order without removing duplicates, so an item that
                    // sits in two pools of the paper appears twice.
                    result.Add(SQLValue.GetString(dataReader["ITEM_SID"]));
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportPoolItemReferRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // Passes a factory that builds commands on this Database, the table name, and a filter
            // template with a {0} placeholder. How the item SIDs are expanded into that template
            // is left to EntLibCBTQBSQL.ExportByItemSIDs.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_POOL_ITEM_REFS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }
    }
}
