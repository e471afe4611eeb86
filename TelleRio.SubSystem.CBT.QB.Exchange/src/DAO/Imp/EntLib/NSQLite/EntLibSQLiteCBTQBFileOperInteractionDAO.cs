/*
 * Stores and loads file-operation interaction rows in SQLite through the Enterprise Library
 * database wrapper. Bulk import, export and delete work on the "CBT_QB_FLOT_ITRCS" table, keyed by
 * division value. Insert adds typed entities one command at a time. The load method joins
 * subitems, interactions and these rows to group entities by item and subitem. Each query runs
 * with named parameters through the inherited ExecuteReaderBySql or ExecuteNonQueryBySql, whose
 * callback adds the parameters to the command before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBFileOperInteractionDAO : EntLibSQLiteDAO, ICBTQBFileOperInteractionDAO
    {
        public EntLibSQLiteCBTQBFileOperInteractionDAO(string connectionString) : base(connectionString) { }

        #region ICBTQBFileOperInteractionDAO 成员

        public int ImportFileOperInteractionRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_QB_FLOT_ITRCS", TABLE_CBT_QB_FILEOPER_INTERACTIONS.GetFields());
        }

        public IDataReader ExportFileOperInteractionRecordsByDivVal(string divVal)
        {
            // The filter uses "=", so unlike the load method below it has no "is null" branch for
            // a null divVal.
            string sql = "select * from CBT_QB_FLOT_ITRCS where DIV_VAL=@DIV_VAL";
            return this.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public int DeleteFileOperInteractionRecordsByDivVal(string divVal)
        {
            string sql = "delete from CBT_QB_FLOT_ITRCS where DIV_VAL=@DIV_VAL";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        /// <summary>
        /// The SQL text is built once and run once per entity, and each call's affected-row count
        /// is added up. For example, three entities that each insert one row return 3. An empty
        /// sequence runs no command and returns 0.
        /// </summary>
        public int InsertFileOperInteractions(IEnumerable<CBT_QB_FILEOPER_INTERACTION> entities)
        {
            // The column list and the placeholder list come from the same seven field constants in
            // the same order. The parameters added below use those field names, so a column added
            // or removed here must change all three places together.
            string insertSql = @"insert into " + TABLE_CBT_QB_FILEOPER_INTERACTIONS.TABLE_NAME + "(" + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_SID + "," + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_FILE_PACKAGE_DATA
                                        + "," + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_SETTING_XML + "," + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_FILE_OPERATIONS_TYPE_VALUE
                                        + "," + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_CODE
                                        + "," + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_PACKAGE_RESOURCE_SID 
                                        + "," + TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_DIV_VAL
                                    + ") values(" + SQLHelper.FormatFieldsInsert(
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_SID,
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_FILE_PACKAGE_DATA,
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_SETTING_XML,
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_FILE_OPERATIONS_TYPE_VALUE,
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_CODE,
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_PACKAGE_RESOURCE_SID,
                                                        TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_DIV_VAL
                                                    ) + ")";

            int affectRowCount = 0;

            foreach (CBT_QB_FILEOPER_INTERACTION entity in entities)
            {
                // The callback fills the command for the current entity only, and a new command is
                // built on each pass.
                affectRowCount += this.ExecuteNonQueryBySql(insertSql, command =>
                {
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_SID, DbType.String, entity.SID);
                    // The binary package is passed through SQLValue.FromBinary before it is bound
                    // as DbType.Binary; the other values are bound as they are.
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_FILE_PACKAGE_DATA, DbType.Binary, SQLValue.FromBinary(entity.FILE_PACKAGE_DATA));
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_SETTING_XML, DbType.String, entity.SETTING_XML);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_FILE_OPERATIONS_TYPE_VALUE, DbType.Int32, entity.FILE_OPERATIONS_TYPE_VALUE);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_CODE, DbType.String, entity.CODE);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_PACKAGE_RESOURCE_SID, DbType.String, entity.PACKAGE_RESOURCE_SID);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_FILEOPER_INTERACTIONS.FIELD_DIV_VAL, DbType.String, entity.DIV_VAL);
                });
            }

            return affectRowCount;
        }

        /// <summary>
        /// Returns a three-level map of item SID, then subitem SID, then interaction SID, leading
        /// to the entity. An empty itemSIDs returns an empty map without querying. The sequence is
        /// enumerated twice (Count, then ToList), so it should yield the same items each time.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_FILEOPER_INTERACTION>>> LoadFileOperInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_FILEOPER_INTERACTION>>> result = new Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_FILEOPER_INTERACTION>>>();
            if(itemSIDs.Count() == 0)
                return result;

            List<string> itemSIDList = itemSIDs.ToList();
            // Each SID gets its own numbered placeholder so that values are bound, not spliced
            // into the SQL. For example, ["A","B"] gives "@ITEM_SID0,@ITEM_SID1".
            string[] itemSIDParamNames = itemSIDList.Select((itemSID, index) => "@ITEM_SID" + index).ToArray();

            // The three tables are joined on SID and also on equal DIV_VAL ("is", so that nulls
            // match each other), so rows from different divisions never mix. A null divVal uses
            // "is null", because "=" never matches NULL.
            string sql = @"select si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ,itr_cho.* from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr,CBT_QB_FLOT_ITRCS itr_cho where si.SID=itr.SUBITEM_SID and itr.SID=itr_cho.SID and si.DIV_VAL is itr.DIV_VAL and itr.DIV_VAL is itr_cho.DIV_VAL and si.ITEM_SID in ("
                + string.Join(",", itemSIDParamNames) + ") and si." + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL")
                + " order by si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ";


            // The using block disposes the reader once every row has been grouped, including when
            // an exception is thrown while reading.
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                for (int index = 0; index < itemSIDList.Count; index++)
                {
                    // The index here must match the one used when the placeholder names were
                    // built, so that each ITEM_SIDn is bound to the SID in the same position.
                    this.Database.AddInParameter(command, "ITEM_SID" + index, DbType.String, itemSIDList[index]);
                }
                if (divVal != null)
                    this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }))
            {
                while (dataReader.Read())
                {
                    string itemSID = SQLValue.GetString(dataReader["ITEM_SID"]);
                    string subItemSID = SQLValue.GetString(dataReader["SUBITEM_SID"]);

                    // The entity is built from the current row, which carries the itr_cho.*
                    // columns next to the three leading select columns.
                    CBT_QB_FILEOPER_INTERACTION entity = CBT_QB_FILEOPER_INTERACTION.ReadFromDataReader(dataReader);

                    // The inner maps are created the first time an item or subitem appears, so
                    // only keys that have rows ever exist.
                    if (!result.ContainsKey(itemSID))
                    {
                        result.Add(itemSID, new Dictionary<string, Dictionary<string, CBT_QB_FILEOPER_INTERACTION>>());
                    }
                    if (!result[itemSID].ContainsKey(subItemSID))
                    {
                        result[itemSID].Add(subItemSID, new Dictionary<string, CBT_QB_FILEOPER_INTERACTION>());
                    }
                    // Dictionary.Add throws ArgumentException if the same interaction SID shows up
                    // twice under one subitem, which stops the whole load.
                    result[itemSID][subItemSID].Add(entity.SID, entity);
                }

                return result;
            }

        }

        #endregion

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportFileOperInteractionRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // The lambda lets the shared helper create its command through this DAO's database and
            // GetSqlStringCommand.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_FLOT_ITRCS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }
    }
}
