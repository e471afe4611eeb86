/*
 * Reads and writes attribute-value rows in SQL Server through Enterprise Library, using the
 * Database and command factory inherited from EntLibMSSQLDAO. Import, export and delete work on
 * whole slices of the table selected by DIV_VAL. Entity insertion runs one parameterised INSERT
 * per entity. The three load methods fetch the attribute values that belong to a set of item SIDs:
 * the values of the items themselves, of their subitems, or of the subitems' interactions. Each
 * load method groups the rows into a dictionary keyed by RELATE_SID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// EntLib+微软SQL Server
    /// 属性赋值DAO
    /// </summary>
    public class EntLibMSSQLCBTQBAttributeValDAO : EntLibMSSQLDAO, ICBTQBAttributeValDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTQBAttributeValDAO(String connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region 添加新纪录
        /// <summary>
        /// 导入数据
        /// 取一条记录插一条，通用！
        /// </summary>
        /// <returns></returns>
        public int ImportAttributeValRecords(IDataReader dataReader)
        {
            // Delegates to the inherited per-record import with the column list from
            // TABLE_CBT_QB_ATTRIBUTE_VALS.GetFields(), so the incoming reader must supply those
            // columns.
            return this.ImportRecordsForEach(dataReader, "CBT_QB_ATTRIBUTE_VALS"
                , TABLE_CBT_QB_ATTRIBUTE_VALS.GetFields());
        }
        #endregion

        #region 查询
        /// <summary>
        /// 导出数据
        /// 以业务表记录为单位
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public IDataReader ExportAttributeValRecordsByDivVal(String divVal)
        {
            // DIV_VAL is bound as a parameter here rather than concatenated into the text.
            String sql = "select * from CBT_QB_ATTRIBUTE_VALS"
                + " where DIV_VAL=@DIV_VAL";

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "DIV_VAL", DbType.String, divVal);

            // The reader is returned open, so the caller owns it and must dispose it to release
            // the command's connection.
            return Database.ExecuteReader(dbCommand);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除数据
        /// 以业务表记录为单位
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public int DeleteAttributeValRecordsByDivVal(String divVal)
        {
            // Removes every attribute value in the given DIV_VAL slice, whatever item it belongs
            // to.
            String sql = "delete from CBT_QB_ATTRIBUTE_VALS"
                + " where DIV_VAL=@DIV_VAL";

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "DIV_VAL", DbType.String, divVal);

            // Returns the number of rows the DELETE affected, which is 0 when no row has that
            // DIV_VAL.
            return Database.ExecuteNonQuery(dbCommand);
        }
        #endregion

        #region 添加实体
        /// <summary>
        /// 插入对象
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int InsertAttributeVals(IEnumerable<CBT_QB_ATTRIBUTE_VAL> entities)
        {
            // The placeholder for RELATE_SID is named @RELATESID, so the AddInParameter name below
            // must stay "RELATESID" to match it.
            String sql = "insert into CBT_QB_ATTRIBUTE_VALS(SID,RELATE_SID,STRING_VAL,NUMERAL_VAL,BINARY_VAL,DATETIME_VAL,DIV_VAL)"
                + " values(@SID,@RELATESID,@STRING_VAL,@NUMERAL_VAL,@BINARY_VAL,@DATETIME_VAL,@DIV_VAL)";

            // Sums the affected-row counts, so three entities each inserting one row give 3; an
            // empty sequence returns 0.
            Int32 count = 0;
            foreach (CBT_QB_ATTRIBUTE_VAL entity in entities)
            {
                // A new command is built for each entity and executed at once, with no transaction
                // opened here, so if one insert fails the earlier rows remain inserted.
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
                Database.AddInParameter(dbCommand, "RELATESID", DbType.String, entity.RELATE_SID);
                Database.AddInParameter(dbCommand, "STRING_VAL", DbType.String, entity.STRING_VAL);
                // NUMERAL_VAL is sent as DbType.Single, a 32-bit float.
                Database.AddInParameter(dbCommand, "NUMERAL_VAL", DbType.Single, entity.NUMERAL_VAL);
                Database.AddInParameter(dbCommand, "BINARY_VAL", DbType.Binary, entity.BINARY_VAL);
                Database.AddInParameter(dbCommand, "DATETIME_VAL", DbType.DateTime, entity.DATETIME_VAL);
                Database.AddInParameter(dbCommand, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(dbCommand);
            }

            return count;
        }
        #endregion

        #region 在线导出专用加载
        /// <summary>
        /// 按试题SIDs查询试题属性值
        /// </summary>
        /// <param name="itemSIDs">试题SIDs</param>
        /// <param name="divVal">划分值</param>
        /// <returns></returns>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithItemByItemSIDs(IEnumerable<String> itemSIDs, String divVal)
        {
            // Keys are RELATE_SID values; an item SID with no matching rows gets no key, so
            // callers must check ContainsKey before indexing.
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> dicAvs = new Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>>();
            // Returns the empty dictionary early so that no SQL with an empty "in ()" list is
            // built; Count() enumerates itemSIDs once here and the helper below enumerates it
            // again.
            if (itemSIDs.Count() == 0) return dicAvs;

            // The SID list and the DIV_VAL condition are inserted as text produced by SQLHelper
            // rather than bound as command parameters.
            String sql = "select * from CBT_QB_ATTRIBUTE_VALS where "
                + "RELATE_SID in (" + SQLHelper.FormatParamsToString(itemSIDs) + ") and "
                + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    CBT_QB_ATTRIBUTE_VAL attrVal = CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader(dataReader);
                    // Groups rows by RELATE_SID: rows for A, B, A give {A: [first, third], B:
                    // [second]}, keeping the order in which the reader returned them.
                    if (!dicAvs.ContainsKey(attrVal.RELATE_SID))
                    {
                        dicAvs.Add(attrVal.RELATE_SID, new List<CBT_QB_ATTRIBUTE_VAL>());
                    }
                    dicAvs[attrVal.RELATE_SID].Add(attrVal);
                }

                // Returning inside the using block still disposes the reader before the caller
                // receives the dictionary.
                return dicAvs;
            }
        }

        /// <summary>
        /// 按试题SIDs查询子题属性值
        /// </summary>
        /// <param name="itemSIDs">试题SIDs</param>
        /// <param name="divVal">划分值</param>
        /// <returns></returns>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithSubItemByItemSIDs(IEnumerable<String> itemSIDs, String divVal)
        {
            // Unlike the item variant, the keys here are subitem SIDs, because RELATE_SID points
            // at CBT_QB_SUBITEMS rows; the item SIDs passed in only select which subitems take
            // part.
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> dicAvs = new Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>>();
            if (itemSIDs.Count() == 0) return dicAvs;

            // Joins attribute values to subitems and keeps those whose parent ITEM_SID is in the
            // list; the "avs." prefix applies the DIV_VAL filter to the attribute-value rows.
            String sql = "select avs.*"
                        + " from CBT_QB_ATTRIBUTE_VALS avs,CBT_QB_SUBITEMS sis"
                        + " where avs.RELATE_SID=sis.[SID]"
                        + " and sis.ITEM_SID in (" + SQLHelper.FormatParamsToString(itemSIDs) + ")"
                        + " and avs." + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    CBT_QB_ATTRIBUTE_VAL attrVal = CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader(dataReader);
                    if (!dicAvs.ContainsKey(attrVal.RELATE_SID))
                    {
                        dicAvs.Add(attrVal.RELATE_SID, new List<CBT_QB_ATTRIBUTE_VAL>());
                    }
                    dicAvs[attrVal.RELATE_SID].Add(attrVal);
                }

                return dicAvs;
            }
        }

        /// <summary>
        /// 按试题SIDs查询人机交互属性值
        /// </summary>
        /// <param name="itemSIDs">试题SIDs</param>
        /// <param name="divVal">划分值</param>
        /// <returns></returns>
        public Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithInteractionByItemSIDs(IEnumerable<String> itemSIDs, String divVal)
        {
            // Keys are interaction SIDs, reached from the item SIDs through subitems and then
            // interactions.
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> dicAvs = new Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>>();
            if (itemSIDs.Count() == 0) return dicAvs;

            // Two joins: attribute value to interaction by RELATE_SID, interaction to subitem by
            // SUBITEM_SID, then subitem to the requested items by ITEM_SID.
            String sql = "select avs.*"
                        + " from CBT_QB_ATTRIBUTE_VALS avs,CBT_QB_SUBITEMS sis,CBT_QB_INTERACTIONS itrts"
                        + " where avs.RELATE_SID=itrts.[SID]"
                        + " and itrts.SUBITEM_SID=sis.[SID]"
                        + " and sis.ITEM_SID in (" + SQLHelper.FormatParamsToString(itemSIDs) + ")"
                        + " and avs." + SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal);

            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    CBT_QB_ATTRIBUTE_VAL attrVal = CBT_QB_ATTRIBUTE_VAL.ReadFromDataReader(dataReader);
                    if (!dicAvs.ContainsKey(attrVal.RELATE_SID))
                    {
                        dicAvs.Add(attrVal.RELATE_SID, new List<CBT_QB_ATTRIBUTE_VAL>());
                    }
                    dicAvs[attrVal.RELATE_SID].Add(attrVal);
                }

                return dicAvs;
            }
        }
        #endregion
    }
}
