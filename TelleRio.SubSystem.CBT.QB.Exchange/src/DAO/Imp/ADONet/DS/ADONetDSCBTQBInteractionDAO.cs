/*
 * Gives data access to the CBT_QB_INTERACTIONS table of a DataSet that is handed to the base class
 * at construction. It can import rows from a reader, export rows for a course version or for a set
 * of item SIDs, and delete a version's rows. Each method passes the table name and field constants
 * to a base helper and returns that helper's result unchanged. To export by item SIDs, the code
 * first resolves the item SIDs to interaction SIDs and then filters on SID.
 */
using System.Collections.Generic;

using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// 基于ADO.NET的针对DataSet(CBT_QB_INTERACTIONS表)的数据访问对象
    /// </summary>
    public partial class ADONetDSCBTQBInteractionDAO : ADONetDSCBTQBDAO, ICBTQBInteractionDAO
    {
        #region 构造和析造
        /// <summary>
        /// 构造初始化对象
        /// </summary>
        /// <param name="dataSet">指定构建的数据集</param>
        public ADONetDSCBTQBInteractionDAO(DataSet dataSet)
            : base(dataSet) {
        }
        #endregion

        #region 导入方法
        /// <summary>
        /// 导入交互数据
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入记录条数</returns>
        public int ImportInteractionRecords(IDataReader dataReader) {
            // GetFields supplies the columns copied from each reader row, and the return value is
            // the count the base import helper reports.
            return ImportRecordsForEach(dataReader, TABLE_CBT_QB_INTERACTIONS.TABLE_NAME, TABLE_CBT_QB_INTERACTIONS.GetFields());
        }
        #endregion

        #region 导出方法
        /// <summary>
        /// 根据指定的课程版本号导出对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportInteractionRecordsByDivVal(string divVal) {
            // Only DIV_VAL is matched, so every interaction of the version is exported whatever
            // item it belongs to.
            return ExportRecordsByStringField(TABLE_CBT_QB_INTERACTIONS.TABLE_NAME, TABLE_CBT_QB_INTERACTIONS.FIELD_DIV_VAL, divVal);
        }

        /// <summary>
        /// 根据指定的子题SID集合导出对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <param name="itemSIDs">子题SID集合</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs) {
            // The interaction rows are filtered on their own SID rather than on an item SID, so
            // the caller's item SIDs are first resolved, within divVal, into the interaction SIDs
            // they lead to.
            List<string> sids = GetInteractionSIDsByItemSIDs(divVal, itemSIDs);
            // Two filters are passed: DIV_VAL against divVal, wrapped as a one-element array, and
            // SID against the resolved list.
            return ExportRecordsByStringFields(
                TABLE_CBT_QB_INTERACTIONS.TABLE_NAME,
                new DataFieldValue<string>[] {
                    new DataFieldValue<string>(TABLE_CBT_QB_INTERACTIONS.FIELD_DIV_VAL, new string[] { divVal }),
                    new DataFieldValue<string>(TABLE_CBT_QB_INTERACTIONS.FIELD_SID, sids) });
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 删除指定的课程版本对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>删除记录条数</returns>
        public int DeleteInteractionRecordsByDivVal(string divVal) {
            // The result is the number of rows the base helper reports as removed for this
            // version.
            return DeleteRecordsByStringField(TABLE_CBT_QB_INTERACTIONS.TABLE_NAME, TABLE_CBT_QB_INTERACTIONS.FIELD_DIV_VAL, divVal);
        }
        #endregion
    }
}
