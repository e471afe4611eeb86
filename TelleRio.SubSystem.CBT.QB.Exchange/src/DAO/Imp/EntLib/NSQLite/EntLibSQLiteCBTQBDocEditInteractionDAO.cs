/*
 * Stores and reads rows of the CBT_QB_DCED_ITRCS table in a SQLite database through the base
 * class's command helpers. Bulk import and export work per division value, deletion clears one
 * division, and inserts run one command per entity and add up the affected row counts.
 * LoadDocEditInteractionsByItemSIDs joins the table through CBT_QB_INTERACTIONS and
 * CBT_QB_SUBITEMS and groups the rows under item and subitem keys. The hand-written queries bind
 * their values through this.Database inside a callback, which the base class runs on the command
 * it builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBDocEditInteractionDAO : EntLibSQLiteDAO, ICBTQBDocEditInteractionDAO
    {
        public EntLibSQLiteCBTQBDocEditInteractionDAO(string connectionString)
            : base(connectionString)
        { }
        public int ImportDocEditInteractionRecords(IDataReader dataReader)
        {
            // The table name and the field list from TABLE_CBT_QB_DOCEDIT_INTERACTIONS.GetFields()
            // are passed to the base importer, which reads the given reader and returns the count
            // it reports.
            return base.ImportRecordsForEach(dataReader, "CBT_QB_DCED_ITRCS", TABLE_CBT_QB_DOCEDIT_INTERACTIONS.GetFields());
        }

        public IDataReader ExportDocEditInteractionRecordsByDivVal(string divVal)
        {
            string sql = "select * from CBT_QB_DCED_ITRCS where DIV_VAL=@DIV_VAL";
            // The reader is returned open and is not wrapped in a using block, so the caller owns
            // it and must dispose it. The parameter name is given without the "@" that the SQL
            // text carries, and every method here follows that pattern.
            return base.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });

        }

        public int DeleteDocEditInteractionRecordsByDivVal(string divVal)
        {
            string sql = "delete from CBT_QB_DCED_ITRCS where DIV_VAL=@DIV_VAL";
            // Returns the affected-row count from the base helper, so 0 means that no row had this
            // division value.
            return base.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public int InsertDocEditInteractions(IEnumerable<CBT_QB_DOCEDIT_INTERACTION> entities)
        {
            string sql = "insert into CBT_QB_DCED_ITRCS(SID,SETTING_XML,DOC_TYPE,DIV_VAL) values(@SID,@SETTING_XML,@DOC_TYPE,@DIV_VAL)";
            // Holds the sum of the per-row counts. An empty entities sequence runs no command and
            // returns 0.
            int rowCount = 0;
            foreach (CBT_QB_DOCEDIT_INTERACTION entity in entities)
            {
                // Each entity gets its own command, and this method opens no transaction. If a
                // later insert fails, the rows already inserted stay in place and the exception
                // propagates without a count.
                rowCount += base.ExecuteNonQueryBySql(sql, command =>
                {
                    // The FIELD_NAME_* constants are used as parameter names, so they must stay
                    // equal to the placeholders in sql: SID, SETTING_XML, DOC_TYPE and DIV_VAL.
                    this.Database.AddInParameter(command, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_NAME_SID, DbType.String, entity.SID);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_NAME_SETTING_XML, DbType.String, entity.SETTING_XML);
                    // DOC_TYPE is bound as Int32, while the other three values are bound as
                    // strings.
                    this.Database.AddInParameter(command, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_NAME_DOC_TYPE, DbType.Int32, entity.DOC_TYPE);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_NAME_DIV_VAL, DbType.String, entity.DIV_VAL);
                });
            }
            return rowCount;
        }

        /// <summary>
        /// The result nests ITEM_SID, then SUBITEM_SID, then interaction SID, then the entity.
        /// Items with no matching rows get no key at all, so callers must test with ContainsKey or
        /// TryGetValue.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>> LoadDocEditInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>> result =
                new Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>>();
            // An empty itemSIDs returns the empty dictionary without running a query. Count() and
            // the ToList() below each enumerate itemSIDs, so it is read twice.
            if (itemSIDs.Count() == 0)
            {
                return result;
            }

            List<string> sidList = itemSIDs.ToList();
            string[] sidParams = new string[sidList.Count];
            for (int i = 0; i < sidParams.Length; i++)
            {
                // Creates one placeholder per SID, numbered by position. For ["A","B","C"] the
                // clause becomes "in (@ITEM_SID0,@ITEM_SID1,@ITEM_SID2)", and the callback binds
                // ITEM_SID0="A" and so on.
                sidParams[i] = "@ITEM_SID" + i;
            }

            // The three tables must share DIV_VAL ("is", so that nulls match each other); a null
            // divVal is matched with "is null", since "=" would never match it.
            string sql = "select si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ,itr_cho.*"
                + " from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr,CBT_QB_DCED_ITRCS itr_cho"
                + " where si.SID=itr.SUBITEM_SID and itr.SID=itr_cho.SID"
                + " and si.DIV_VAL is itr.DIV_VAL and itr.DIV_VAL is itr_cho.DIV_VAL"
                + " and si.ITEM_SID in (" + string.Join(",", sidParams) + ") and si."
                + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL")
                + " order by si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ";

            using (IDataReader dataReader = base.ExecuteReaderBySql(sql, command =>
            {
                // These indexes match sidParams because both loops walk sidList from 0. Duplicate
                // SIDs in itemSIDs only repeat a value in the IN list.
                for (int i = 0; i < sidList.Count; i++)
                {
                    this.Database.AddInParameter(command, "ITEM_SID" + i, DbType.String, sidList[i]);
                }
                // The parameter is bound only when the SQL text contains @DIV_VAL. For a null
                // divVal the text uses "is null" and declares no such parameter.
                if (divVal != null)
                {
                    this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
                }
            }))
            {
                while (dataReader.Read())
                {
                    // ITEM_SID and SUBITEM_SID come from the joined si and itr columns, while the
                    // entity is read from the itr_cho.* columns of the same row.
                    string itemSid = SQLValue.GetString(dataReader["ITEM_SID"]);
                    string subItemSid = SQLValue.GetString(dataReader["SUBITEM_SID"]);
                    var entity = CBT_QB_DOCEDIT_INTERACTION.ReadFromDataReader(dataReader);
                    
                    // The two outer levels are created on demand the first time a key is seen, so
                    // grouping works whatever order the rows arrive in.
                    if (!result.ContainsKey(itemSid))
                    {
                        result.Add(itemSid, new Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>());
                    }
                    if (!result[itemSid].ContainsKey(subItemSid))
                    {
                        result[itemSid].Add(subItemSid, new Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>());
                    }

                    // Dictionary.Add throws if the same interaction SID appears twice under one
                    // item and subitem, so at most one row per key is expected.
                    result[itemSid][subItemSid].Add(entity.SID, entity);
                }

                // Returning inside the using block disposes the reader before the caller receives
                // the dictionary.
                return result;
            }
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportDocEditInteractionRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // The lambda lets the shared helper turn its own SQL text into a command on this DAO's
            // Database. The table name and EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS are passed through
            // to the helper unchanged.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_DCED_ITRCS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }
    }

}
