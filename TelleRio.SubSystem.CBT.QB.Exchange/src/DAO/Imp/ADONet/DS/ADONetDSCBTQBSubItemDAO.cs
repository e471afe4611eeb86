/*
 * Reads and writes sub-item rows of the CBT_QB_SUBITEMS table in a DataSet by passing that table
 * name and the column definitions from TABLE_CBT_QB_SUBITEMS to helpers inherited from
 * ADONetDSCBTQBDAO. The DataSet given to the constructor goes straight to the base class, which
 * all the calls here rely on. Import copies a reader's records into the table, export returns a
 * reader over the rows chosen by split value alone or by split value plus item SIDs, and delete
 * removes the rows of one split value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// 小题DAO-ADONet-DS实现
    /// </summary>
    public class ADONetDSCBTQBSubItemDAO : ADONetDSCBTQBDAO, ICBTQBSubItemDAO
    {
        #region 构造
        /// <summary>
        /// 小题DAO-ADONet-DS实现
        /// </summary>
        /// <param name="dataSet">数据集</param>
        public ADONetDSCBTQBSubItemDAO(DataSet dataSet)
            : base(dataSet)
		{
		}
        #endregion

        #region 导入导出操作
		#region 小题

		/// <summary>
		/// 导入小题记录
		/// </summary>
		/// <param name="dataReader">数据读取器</param>
		/// <returns>导入成功的记录数</returns>
        public int ImportSubItemRecords(IDataReader dataReader)
        {
            // GetFields supplies the column names with their string or integer kinds, and the
            // helper works with those columns only, so a column added to the table must also be
            // added there. The result is the helper's count of imported records.
            return ImportRecordsForEach(dataReader, "CBT_QB_SUBITEMS", TABLE_CBT_QB_SUBITEMS.GetFields());
        }

        /// <summary>
        /// 导出小题记录
        /// </summary>
        /// <param name="divVal">分割值</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportSubItemRecordsByDivVal(string divVal)
        {
            // The table name literal must be the same in import, export and delete, so that an
            // export or delete sees the rows an import added.
            return ExportRecordsByStringField("CBT_QB_SUBITEMS",
                TABLE_CBT_QB_SUBITEMS.FIELD_NAME_DIV_VAL, divVal);
        }

        /// <summary>
        /// 导出小题记录
        /// </summary>
        /// <param name="divVal">分割值</param>
        /// <param name="itemSIDs">题目SID列表</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportSubItemRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // Each DataFieldValue pairs a column with a list of accepted values. The single divVal
            // is wrapped in a one-element array so that both filters take the same list form as
            // itemSIDs.
            return ExportRecordsByStringFields("CBT_QB_SUBITEMS", new DataFieldValue<string>[] {
                new DataFieldValue<string>(TABLE_CBT_QB_SUBITEMS.FIELD_NAME_DIV_VAL, new string[] { divVal }),
                new DataFieldValue<string>(TABLE_CBT_QB_SUBITEMS.FIELD_NAME_ITEM_SID, itemSIDs) });
        }

        /// <summary>
        /// 删除小题记录
        /// </summary>
        /// <param name="divVal">分割值</param>
        /// <returns>删除的记录数</returns>
        public int DeleteSubItemRecordsByDivVal(string divVal)
        {
            // Returns the helper's count of removed records for that split value.
            return DeleteRecordsByStringField("CBT_QB_SUBITEMS",
                TABLE_CBT_QB_SUBITEMS.FIELD_NAME_DIV_VAL, divVal);
        }
        #endregion
        #endregion

        #region 操作小题
        /// <summary>
        /// 插入一批小题
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns>插入成功的记录数</returns>
        public int InsertSubItems(IEnumerable<CBT_QB_SUBITEM> entities)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 按照ItemSID列表批量装填小题
        /// </summary>
        /// <param name="itemSIDs">ItemSID列表</param>
        /// <param name="divVal">分割值</param>
        /// <returns>小题列表, Key=ItemSID</returns>
        public Dictionary<string, List<CBT_QB_SUBITEM>> LoadSubItemsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
