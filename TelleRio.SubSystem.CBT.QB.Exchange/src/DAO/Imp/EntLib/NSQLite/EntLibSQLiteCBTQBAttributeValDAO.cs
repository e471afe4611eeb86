/*
 * Reads and writes attribute-value rows in the SQLite table CBT_QB_ATTR_VALS, each row scoped by a
 * DIV_VAL group value. Bulk import goes through the base class's per-record import, while export
 * and delete select rows by DIV_VAL and insert runs one parameterized command per entity. The
 * three load methods take a set of item SIDs and return rows grouped by RELATE_SID: linked
 * directly to items, to their subitems, or to the interactions under those subitems. All three
 * build their SQL with the private helpers. BuildItemSIDParamList and
 * AddItemSIDAndDivValParameters must agree on the parameter count and the ITEM_SID<i> naming.
 * BuildDivValCondition and the parameter adder must agree on how a null group value is handled.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using System;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Works against SQLite through the Enterprise Library base DAO, whose Database object adds the
    /// command parameters.
    /// </summary>
    public class EntLibSQLiteCBTQBAttributeValDAO : EntLibSQLiteDAO, ICBTQBAttributeValDAO
    {
        #region 构造函数

        /// <summary>
        /// The connection string is only handed to the base class, which opens connections for
        /// every query here.
        /// </summary>
        public EntLibSQLiteCBTQBAttributeValDAO(string connectionString)
            : base(connectionString)
        {

        }
        #endregion

        #region 属性值操作
        /// <summary>
        /// 导入属性值记录
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入条数</returns>
        public int ImportAttributeValRecords(IDataReader dataReader)
        {
            // The column list and types come from TABLE_CBT_QB_ATTRIBUTE_VALS, and the returned
            // count is whatever the base import reports.
            return base.ImportRecordsForEach(dataReader, "CBT_QB_ATTR_VALS", TABLE_CBT_QB_ATTRIBUTE_VALS.GetFields());
        }
        /// <summary>
        /// 查询指定分组的属性值记录
        /// </summary>
        /// <param name="divVal">分组值</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportAttributeValRecordsByDivVal(string divVal)
        {
            // The reader is returned to the caller, who must read and dispose it, as the load
            // methods below do with using.
            string cmdSql = "select * from CBT_QB_ATTR_VALS where DIV_VAL=@DIV_VAL";

            return base.ExecuteReaderBySql(cmdSql,
                command =>
                {
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
                }
                );
        }
        /// <summary>
        /// 删除指定分组的属性值记录
        /// </summary>
        /// <param name="divVal">分组值</param>
        /// <returns>删除条数</returns>
        public int DeleteAttributeValRecordsByDivVal(string divVal)
        {
            string cmdSql = "delete from CBT_QB_ATTR_VALS where DIV_VAL=@DIV_VAL";

            return base.ExecuteNonQueryBySql(cmdSql,
                command =>
                {
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
                },
                null
                );
        }
        /// <summary>
        /// 插入属性值记录
        /// </summary>
        /// <param name="entities">属性值集合</param>
        /// <returns>插入条数</returns>
        public int InsertAttributeVals(IEnumerable<CBT_QB_ATTRIBUTE_VAL> entities)
        {
            string cmdSql = "insert into CBT_QB_ATTR_VALS(SID,RELATE_SID,ATTRIBUTE_SID,"
                + "STRING_VAL,NUMERAL_VAL,BINARY_VAL,DATETIME_VAL,DIV_VAL) "
                + "values(@SID,@RELATE_SID,@ATTRIBUTE_SID,"
                + "@STRING_VAL,@NUMERAL_VAL,@BINARY_VAL,@DATETIME_VAL,@DIV_VAL)";

            int result = 0;

            // Each entity gets its own insert command, so the result is the sum of the per-command
            // counts. An exception partway through ends the loop with the earlier rows already
            // sent.
            foreach (var entity in entities)
            {
                result += base.ExecuteNonQueryBySql(cmdSql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "RELATE_SID", System.Data.DbType.String, entity.RELATE_SID);
                    this.Database.AddInParameter(command, "ATTRIBUTE_SID", System.Data.DbType.String, entity.ATTRIBUTE_SID);
                    this.Database.AddInParameter(command, "STRING_VAL", System.Data.DbType.String, entity.STRING_VAL);
                    // NUMERAL_VAL is bound as a single-precision float, so a value is sent at that
                    // precision.
                    this.Database.AddInParameter(command, "NUMERAL_VAL", System.Data.DbType.Single, entity.NUMERAL_VAL);
                    this.Database.AddInParameter(command, "BINARY_VAL", System.Data.DbType.Binary, entity.BINARY_VAL);
                    this.Database.AddInParameter(command, "DATETIME_VAL", System.Data.DbType.DateTime, entity.DATETIME_VAL);
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, entity.DIV_VAL);
                }, null);
            }

            return result;
        }
        /// <summary>
        /// 加载题目属性值
        /// </summary>
        /// <param name="itemSIDs">题目SID集合</param>
        /// <param name="divVal">分组值</param>
        /// <returns>key为题目SID，value为属性值集合</returns>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithItemByItemSIDs(
            IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> result = new Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>>();

            // Returns an empty dictionary without querying when no SIDs are given. A null itemSIDs
            // throws from Count() before that check.
            if (itemSIDs.Count() == 0)
            {
                return result;
            }

            // Materializes the SIDs once, so the placeholder count in the SQL and the parameters
            // added later come from the same list.
            List<string> sidList = itemSIDs.ToList();

            // With three SIDs and divVal "A", the SQL ends in RELATE_SID in
            // (@ITEM_SID0,@ITEM_SID1,@ITEM_SID2) and DIV_VAL=@DIV_VAL.
            string cmdSql = "select * from CBT_QB_ATTR_VALS where RELATE_SID in (" + BuildItemSIDParamList(sidList.Count) + ") and " + BuildDivValCondition(divVal);

            using (IDataReader reader = base.ExecuteReaderBySql(cmdSql,
                command =>
                {
                    AddItemSIDAndDivValParameters(command, sidList, divVal);
                }))
            {
                while (reader.Read())
                {
                    CBT_QB_ATTRIBUTE_VAL entity = CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader(reader);

                    // The first row for a RELATE_SID creates its list. SIDs with no matching rows
                    // get no key at all, so callers must not expect every requested SID to be
                    // present.
                    if (!result.ContainsKey(entity.RELATE_SID))
                    {
                        result.Add(entity.RELATE_SID, new List<CBT_QB_ATTRIBUTE_VAL>());
                    }

                    result[entity.RELATE_SID].Add(entity);
                }

                return result;
            }
        }
        /// <summary>
        /// 加载小题属性值
        /// </summary>
        /// <param name="itemSIDs">题目SID集合</param>
        /// <param name="divVal">分组值</param>
        /// <returns>key为小题SID，value为属性值集合</returns>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithSubItemByItemSIDs(
            IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> result = new Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>>();

            if (itemSIDs.Count() == 0)
            {
                return result;
            }

            List<string> sidList = itemSIDs.ToList();

            // RELATE_SID here is matched against subitem SIDs, and the prefix sis. makes the group
            // filter apply to the subitem row's DIV_VAL rather than the attribute row's.
            string cmdSql = "select avs.* from CBT_QB_ATTR_VALS avs,CBT_QB_SUBITEMS sis where avs.RELATE_SID=sis.[SID] and sis.ITEM_SID in (" + BuildItemSIDParamList(sidList.Count) + ") and sis." + BuildDivValCondition(divVal);

            using (IDataReader reader = base.ExecuteReaderBySql(cmdSql,
                command =>
                {
                    AddItemSIDAndDivValParameters(command, sidList, divVal);
                }))
            {
                while (reader.Read())
                {
                    CBT_QB_ATTRIBUTE_VAL entity = CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader(reader);

                    // Keys are subitem SIDs, not the item SIDs passed in.
                    if (!result.ContainsKey(entity.RELATE_SID))
                    {
                        result.Add(entity.RELATE_SID, new List<CBT_QB_ATTRIBUTE_VAL>());
                    }

                    result[entity.RELATE_SID].Add(entity);
                }

                return result;
            }
        }
        /// <summary>
        /// 加载交互属性值
        /// </summary>
        /// <param name="itemSIDs">题目SID集合</param>
        /// <param name="divVal">分组值</param>
        /// <returns>key为交互SID，value为属性值集合</returns>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithInteractionByItemSIDs(
            IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> result = new Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>>();

            if (itemSIDs.Count() == 0)
            {
                return result;
            }

            List<string> sidList = itemSIDs.ToList();

            // Follows attribute value to interaction to subitem to item, with the group filter on
            // the attribute row's DIV_VAL. Keys in the result are interaction SIDs.
            string cmdSql = "select avs.* from CBT_QB_ATTR_VALS avs,CBT_QB_SUBITEMS sis,CBT_QB_INTERACTIONS itrts where avs.RELATE_SID=itrts.[SID] and itrts.SUBITEM_SID=sis.[SID] and sis.ITEM_SID in (" + BuildItemSIDParamList(sidList.Count) + ") and avs." + BuildDivValCondition(divVal);

            using (IDataReader reader = base.ExecuteReaderBySql(cmdSql,
                command =>
                {
                    AddItemSIDAndDivValParameters(command, sidList, divVal);
                }))
            {
                while (reader.Read())
                {
                    CBT_QB_ATTRIBUTE_VAL entity = CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader(reader);

                    if (!result.ContainsKey(entity.RELATE_SID))
                    {
                        result.Add(entity.RELATE_SID, new List<CBT_QB_ATTRIBUTE_VAL>());
                    }

                    result[entity.RELATE_SID].Add(entity);
                }

                return result;
            }
        }

        private static string BuildItemSIDParamList(int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "@ITEM_SID" + i;
            }
            return string.Join(",", names);
        }

        private static string BuildDivValCondition(string divVal)
        {
            // SQL comparison with = never matches NULL, so a null group value becomes an IS NULL
            // test that needs no parameter.
            return divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL";
        }

        private void AddItemSIDAndDivValParameters(DbCommand command, List<string> sidList, string divVal)
        {
            for (int i = 0; i < sidList.Count; i++)
            {
                // The index i must match the placeholder numbering from BuildItemSIDParamList, so
                // the list order decides which value fills which placeholder.
                this.Database.AddInParameter(command, "ITEM_SID" + i, System.Data.DbType.String, sidList[i]);
            }
            // No DIV_VAL parameter is added when divVal is null, because the IS NULL condition has
            // no placeholder for it.
            if (divVal != null)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            }
        }
        #endregion
    }
}
