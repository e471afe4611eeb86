/*
 * Gives data access to the CBT_QB_SUBITEM_FAMILYS table of a DataSet that is handed to the base
 * class at construction. It only imports rows, exports by course version and deletes by course
 * version, and each method forwards the table name and field constants to a base helper. This DAO
 * has no item-SID export.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// 基于ADO.NET的针对DataSet(CBT_QB_SUBITEM_FAMILYS表)的数据访问对象
    /// </summary>
    public partial class ADONetDSCBTQBSubItemFamilyDAO : ADONetDSCBTQBDAO, ICBTQBSubItemFamilyDAO
    {
        #region 构造和析造
        /// <summary>
        /// 构造初始化对象
        /// </summary>
        /// <param name="dataSet">指定构建的数据集</param>
        public ADONetDSCBTQBSubItemFamilyDAO(DataSet dataSet)
            : base(dataSet) {
        }
        #endregion

        #region 导入方法
        /// <summary>
        /// 导入子题模板数据
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>导入记录条数</returns>
        public int ImportSubItemFamilyRecords(IDataReader dataReader) {
            // The column list comes from GetFields, and the count returned is the one the base
            // import helper reports.
            return ImportRecordsForEach(dataReader, TABLE_CBT_QB_SUBITEM_FAMILYS.TABLE_NAME, TABLE_CBT_QB_SUBITEM_FAMILYS.GetFields());
        }
        #endregion

        #region 导出方法
        /// <summary>
        /// 根据指定的课程版本号导出对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportSubItemFamilyRecordsByDivVal(string divVal) {
            // Only DIV_VAL is matched, so all family rows of the version are returned.
            return ExportRecordsByStringField(TABLE_CBT_QB_SUBITEM_FAMILYS.TABLE_NAME, TABLE_CBT_QB_SUBITEM_FAMILYS.FIELD_DIV_VAL, divVal);
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 删除指定的课程版本对应的数据
        /// </summary>
        /// <param name="divVal">课程版本号</param>
        /// <returns>删除记录条数</returns>
        public int DeleteSubItemFamilyRecordsByDivVal(string divVal) {
            // Rows are removed by DIV_VAL alone, and the base helper's count is returned.
            return DeleteRecordsByStringField(TABLE_CBT_QB_SUBITEM_FAMILYS.TABLE_NAME, TABLE_CBT_QB_SUBITEM_FAMILYS.FIELD_DIV_VAL, divVal);
        }
        #endregion
    }
}
