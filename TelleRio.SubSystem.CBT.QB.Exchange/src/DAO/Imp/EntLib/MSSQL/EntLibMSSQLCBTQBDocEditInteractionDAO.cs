/*
 * Reads and writes the CBT_QB_DOCEDIT_INTERACTIONS table on SQL Server through the Enterprise
 * Library Database object. Import uses a base helper. Export and delete by version use a
 * parameterised DIV_VAL equality, and insert runs one command per entity. Loading by item SIDs
 * joins subitems, interactions and doc-edit rows, then builds a three-level dictionary keyed by
 * item SID, then subitem SID, then doc-edit SID. The readers returned by the export methods are
 * left open for the caller to dispose, while the loading method disposes its own reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLib的针对MSSQL的CBT_QB_DOCEDIT_INTERACTION表数据访问对象
    /// </summary>
    public partial class EntLibMSSQLCBTQBDocEditInteractionDAO : EntLibMSSQLDAO, ICBTQBDocEditInteractionDAO
    {
        #region 构造和析造
        /// <summary>
        /// 构造初始化对象
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTQBDocEditInteractionDAO(string connectionString)
            : base(connectionString) {
        }
        #endregion

        #region 导入方法
        /// <summary>
        /// 导入交互数据
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入记录条数</returns>
        public int ImportDocEditInteractionRecords(IDataReader dataReader) {
            // GetFields names the columns to copy, and the count comes from the base import
            // helper.
            return ImportRecordsForEach(dataReader, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.TABLE_NAME, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.GetFields());
        }
        #endregion

        #region 导出方法
        /// <summary>
        /// 根据指定的课程版本号导出对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportDocEditInteractionRecordsByDivVal(string divVal) {
            // DIV_VAL is compared with "=", so only rows whose stored value equals divVal match.
            string sql = "select * from CBT_QB_DOCEDIT_INTERACTIONS where DIV_VAL=@DIV_VAL";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_DIV_VAL, DbType.String, divVal);
            // The reader is returned without a using block, so it stays open until the caller
            // disposes it.
            return Database.ExecuteReader(cmd);
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 删除指定的课程版本对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>删除记录条数</returns>
        public int DeleteDocEditInteractionRecordsByDivVal(string divVal) {
            string sql = "delete from CBT_QB_DOCEDIT_INTERACTIONS where DIV_VAL=@DIV_VAL";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_DIV_VAL, DbType.String, divVal);
            // ExecuteNonQuery returns the number of rows deleted for this version.
            return Database.ExecuteNonQuery(cmd);
        }
        #endregion

        #region 增加方法
        /// <summary>
        /// 插入实体对象数据
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns>插入记录条数</returns>
        public int InsertDocEditInteractions(IEnumerable<CBT_QB_DOCEDIT_INTERACTION> entities) {
            // The same SQL text is reused, but a fresh command is built for each entity. An empty
            // collection returns 0, and an exception from one insert leaves the loop without
            // returning a count.
            string sql = "insert into CBT_QB_DOCEDIT_INTERACTIONS(SID,SETTING_XML,DOC_TYPE,DIV_VAL) values(@SID,@SETTING_XML,@DOC_TYPE,@DIV_VAL)";
            int totalCount = 0;
            foreach (CBT_QB_DOCEDIT_INTERACTION e in entities) {
                DbCommand cmd = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_SID, DbType.String, e.SID);
                // Parameter names must match the @names in the SQL. SID and DIV_VAL take theirs
                // from the field constants, while SETTING_XML and DOC_TYPE are spelled out as
                // literals.
                Database.AddInParameter(cmd, "SETTING_XML", DbType.String, e.SETTING_XML);
                Database.AddInParameter(cmd, "DOC_TYPE", DbType.Int32, e.DOC_TYPE);
                Database.AddInParameter(cmd, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.FIELD_DIV_VAL, DbType.String, e.DIV_VAL);
                // Each insert normally affects one row, so the total equals the number of entities
                // written.
                totalCount += Database.ExecuteNonQuery(cmd);
            }
            return totalCount;
        }
        #endregion

        #region 查询方法
        /// <summary>
        /// 加载指定课程版本和子题SID集合相关的交互对应的实体对象集合字典
        /// </summary>
        /// <param name="itemSIDs">子题SID集合</param>
        /// <param name="divVal">课程版本</param>
        /// <returns>实体对象集合字典</returns>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>> LoadDocEditInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal) {
            //先构造字典，然后逐条加入记录
            Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>> dic = new Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>>();
            // Returning here skips the query, which would otherwise contain an empty "in ()" list
            // that SQL Server rejects as a syntax error.
            if (itemSIDs.Count() == 0) { return dic; }
            // This is a three-way join: subitem to interaction by SUBITEM_SID, interaction to
            // doc-edit row by SID, with DIV_VAL equal (or null) across all three so that one
            // course version's rows never mix with another's. The ordering groups rows for the
            // same item and subitem together, in SEQ order.
            string sql = "select si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ,itr_cho.* " +
                         "from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr,CBT_QB_DOCEDIT_INTERACTIONS itr_cho " +
                         "where si.SID=itr.SUBITEM_SID and itr.SID=itr_cho.SID and " + EntLibCBTQBSQL.SameDivVal("si.", "itr.") + " and " + EntLibCBTQBSQL.SameDivVal("itr.", "itr_cho.") + " " +
                         "and si.ITEM_SID in (" + SQLHelper.FormatParamsToString(itemSIDs) + ") and si." +
                         SQLHelper.FormatFieldPairWithNull(TABLE_CBT_QB_SUBITEMS.FIELD_DIV_VAL, divVal) +
                         " order by si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ";
            // The command has no parameters, because the item SIDs and divVal are written straight
            // into the SQL text by the SQLHelper formatting calls.
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            using (IDataReader dataReader = Database.ExecuteReader(cmd)) {
                while (dataReader.Read()) {
                    //获得ITEM_SID和SUBITEM_SID
                    string itemSID=SQLValue.GetString(dataReader[TABLE_CBT_QB_SUBITEMS.FIELD_ITEM_SID]);
                    // The subitem key comes from the interaction's SUBITEM_SID column, which the
                    // join guarantees is equal to the subitem's SID.
                    string subitemSID = SQLValue.GetString(dataReader[TABLE_CBT_QB_INTERACTIONS.FIELD_SUBITEM_SID]);
                    //创建实体对象
                    CBT_QB_DOCEDIT_INTERACTION entity=CBT_QB_DOCEDIT_INTERACTION.ReadFromDataReader(dataReader);
                    //加入到字典
                    if (!dic.ContainsKey(itemSID)) { dic.Add(itemSID, new Dictionary<string, Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>>()); }
                    // Inner dictionaries are created lazily, so items or subitems with no matching
                    // rows get no key at all.
                    if (!dic[itemSID].ContainsKey(subitemSID)) { dic[itemSID].Add(subitemSID, new Dictionary<string, CBT_QB_DOCEDIT_INTERACTION>()); }
                    // For example, the rows (I1,S1,D1), (I1,S1,D2) and (I1,S2,D3) give
                    // dic["I1"]["S1"] holding D1 and D2, and dic["I1"]["S2"] holding D3. Add
                    // throws if the same doc-edit SID appears twice under one item and subitem
                    // pair.
                    dic[itemSID][subitemSID].Add(entity.SID, entity);
                }
            }
            return dic;
        }
        #endregion

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportDocEditInteractionRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // A lambda is passed so the shared export helper builds its command through this DAO's
            // GetSqlStringCommand, with the table name and the interactions-of-items join text.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_DOCEDIT_INTERACTIONS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }
    }
}
