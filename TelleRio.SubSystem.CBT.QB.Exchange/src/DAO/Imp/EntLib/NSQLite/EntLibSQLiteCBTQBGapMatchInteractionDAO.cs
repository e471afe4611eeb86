/*
 * Reads and writes gap-match interaction rows held in the SQLite table CBT_QB_GPMC_ITRCS. Simple
 * statements go through the base helpers ExecuteReaderBySql and ExecuteNonQueryBySql, which take
 * the SQL plus a callback that adds parameters to the command they create. Export scoped to items
 * is handed to EntLibCBTQBSQL together with a command factory. The loader joins subitems,
 * interactions and this table so it can group results by item and subitem.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBGapMatchInteractionDAO : EntLibSQLiteDAO, ICBTQBGapMatchInteractionDAO
    {
        public EntLibSQLiteCBTQBGapMatchInteractionDAO(String connectionString)
            : base(connectionString)
        {
        }

        public int ImportGapMatchInteractionRecords(IDataReader dataReader)
        {
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_GPMC_ITRCS",
                TABLE_CBT_QB_GAPMATCH_INTERACTIONS.GetFields());
        }

        public IDataReader ExportGapMatchInteractionRecordsByDivVal(String divVal)
        {
            String SQL = "select * from CBT_QB_GPMC_ITRCS where DIV_VAL=@DIV_VAL";

            // The callback only binds DIV_VAL. The returned reader stays open and is owned by the
            // caller.
            return base.ExecuteReaderBySql(SQL, command =>
            {
                base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public IDataReader ExportGapMatchInteractionRecordsByItemSIDs(String divVal, IEnumerable<string> itemSIDs)
        {
            // The helper receives a callback that builds commands on this Database, the table
            // name, the shared INTERACTIONS_OF_ITEMS filter, and both selectors.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_GPMC_ITRCS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }

        public int DeleteGapMatchInteractionRecordsByDivVal(String divVal)
        {
            String SQL = "delete from CBT_QB_GPMC_ITRCS where DIV_VAL=@DIV_VAL";

            return base.ExecuteNonQueryBySql(SQL, command =>
            {
                base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public int InsertGapMatchInteractions(IEnumerable<CBT_QB_GAPMATCH_INTERACTION> entities)
        {
            String SQL = "insert into CBT_QB_GPMC_ITRCS(SID,PROMPT,BLOCK_QUOTE,GAP_TEXT_XML,DIV_VAL) values(@SID,@PROMPT,@BLOCK_QUOTE,@GAP_TEXT_XML,@DIV_VAL)";

            int rowAffect = 0;

            foreach (CBT_QB_GAPMATCH_INTERACTION entity in entities)
            {
                // The callback runs inside this call, so it binds the current entity before the
                // loop moves on. Each entity is inserted by its own statement and the counts are
                // summed, giving 0 for an empty sequence.
                rowAffect += base.ExecuteNonQueryBySql(SQL, command =>
                {
                    base.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    base.Database.AddInParameter(command, "PROMPT", DbType.String, entity.PROMPT);
                    base.Database.AddInParameter(command, "BLOCK_QUOTE", DbType.String, entity.BLOCK_QUOTE);
                    base.Database.AddInParameter(command, "GAP_TEXT_XML", DbType.String, entity.GAP_TEXT_XML);
                    base.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                });

            }

            return rowAffect;
        }

        /// <summary>
        /// The result is shaped ITEM_SID → SUBITEM_SID → interaction SID → entity. Items with no
        /// matching interactions are absent rather than mapped to empty dictionaries.
        /// </summary>
        public Dictionary<String, Dictionary<String, Dictionary<String, CBT_QB_GAPMATCH_INTERACTION>>> LoadGapMatchInteractionsByItemSIDs(IEnumerable<String> itemSIDs, string divVal)
        {
            var dict = new Dictionary<String, Dictionary<String, Dictionary<String, CBT_QB_GAPMATCH_INTERACTION>>>();

            // Returning early on an empty list keeps the query from ending with an empty "in ()"
            // list, which SQL rejects.
            if (itemSIDs.Count() == 0) return dict;

            List<String> sids = itemSIDs.ToList();

            // Each SID gets its own numbered parameter, so three SIDs produce "in
            // (@ITEM_SID0,@ITEM_SID1,@ITEM_SID2)". SQLite's IS operator treats two NULLs as equal,
            // so rows with a null DIV_VAL still join across the three tables.
            string SQL = @"select si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ,itr_cho.* from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr,CBT_QB_GPMC_ITRCS itr_cho where si.SID=itr.SUBITEM_SID and itr.SID=itr_cho.SID and si.DIV_VAL is itr.DIV_VAL and itr.DIV_VAL is itr_cho.DIV_VAL and si.ITEM_SID in (" +
            String.Join(",", sids.Select((sid, index) => "@ITEM_SID" + index)) + ") and si." + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL") + " order by si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ";

            using (IDataReader reader = base.ExecuteReaderBySql(SQL, command =>
            {
                // These parameter names must follow the same numbering as the SQL text, since both
                // index the same sids list.
                for (int index = 0; index < sids.Count; index++)
                {
                    base.Database.AddInParameter(command, "ITEM_SID" + index, DbType.String, sids[index]);
                }
                if (divVal != null) base.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }))
            {
                while (reader.Read())
                {
                    String ITEM_SID = SQLValue.GetString(reader["ITEM_SID"]);
                    String SUBITEM_SID = SQLValue.GetString(reader["SUBITEM_SID"]);
                    CBT_QB_GAPMATCH_INTERACTION entity = CBT_QB_GAPMATCH_INTERACTION.ReadFromDataReader(reader);

                    // Inner dictionaries are created the first time an item or subitem appears. A
                    // repeated interaction SID under the same subitem makes Add throw.
                    if (!dict.ContainsKey(ITEM_SID)) { dict.Add(ITEM_SID, new Dictionary<String, Dictionary<String, CBT_QB_GAPMATCH_INTERACTION>>()); }
                    if (!dict[ITEM_SID].ContainsKey(SUBITEM_SID)) { dict[ITEM_SID].Add(SUBITEM_SID, new Dictionary<String, CBT_QB_GAPMATCH_INTERACTION>()); }
                    dict[ITEM_SID][SUBITEM_SID].Add(entity.SID, entity);
                }

                return dict;
            }
        }
    }
}
