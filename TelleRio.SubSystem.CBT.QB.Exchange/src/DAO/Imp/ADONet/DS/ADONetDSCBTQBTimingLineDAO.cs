/*
 * Moves question timing-line rows of the CBT_QB_TIMING_LINES table in a DataSet. Import copies a
 * reader's records into it, export returns a reader over the rows of one split value, and delete
 * removes those rows. Each method passes the table name, together with the field list or the
 * split-value column from TABLE_CBT_QB_TIMING_LINES, to helpers of the ADONetDSCBTQBDAO base,
 * which keeps the DataSet given to the constructor.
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
    /// 题目时间轴DAO-ADONet-DS实现
    /// </summary>
    public class ADONetDSCBTQBTimingLineDAO : ADONetDSCBTQBDAO, ICBTQBTimingLineDAO
    {
        #region 构造
        /// <summary>
        /// 题目时间轴DAO-ADONet-DS实现
        /// </summary>
        /// <param name="dataSet">数据集</param>
        public ADONetDSCBTQBTimingLineDAO(DataSet dataSet)
            : base(dataSet)
		{
		}
        #endregion

        #region 导入导出操作
		#region 题目时间轴

		/// <summary>
		/// 导入题目时间轴记录
		/// </summary>
		/// <param name="dataReader">数据读取器</param>
		/// <returns>导入成功的记录数</returns>
		public int ImportTimingLineRecords(IDataReader dataReader)
        {
            // Returns the helper's count of imported records. The field list from GetFields
            // decides which columns are taken and whether each is a string or an integer.
            return ImportRecordsForEach(dataReader, "CBT_QB_TIMING_LINES", TABLE_CBT_QB_TIMING_LINES.GetFields());
		}
		
		/// <summary>
		/// 导出题目时间轴记录
		/// </summary>
		/// <param name="divVal">分割值</param>
		/// <returns>数据读取器</returns>
		public IDataReader ExportTimingLineRecordsByDivVal(string divVal)
		{
            // Uses the same table literal as import and delete. All three must agree so that
            // export and delete see the rows that import added.
            return ExportRecordsByStringField("CBT_QB_TIMING_LINES",
                TABLE_CBT_QB_TIMING_LINES.FIELD_NAME_DIV_VAL, divVal);
		}

        /// <summary>
        /// 删除题目时间轴记录
        /// </summary>
        /// <param name="divVal">分割值</param>
        /// <returns>删除的记录数</returns>
        public int DeleteTimingLineRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField("CBT_QB_TIMING_LINES",
                TABLE_CBT_QB_TIMING_LINES.FIELD_NAME_DIV_VAL, divVal);
        }
        #endregion
        #endregion

        #region 操作题目时间轴
        /// <summary>
        /// 插入一批题目时间轴
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns>插入成功的记录数</returns>
        public int InsertTimingLines(IEnumerable<CBT_QB_TIMING_LINE> entities)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
