/*
 * Gives the timing-line custom-block table a data access object over the shared DataSet-backed
 * base, which receives the DataSet from the constructor. Each public method passes the fixed table
 * name CBT_QB_TL_CUSTOMS and, where needed, the DIV_VAL column or the table's field list to a
 * generic helper inherited from ADONetDSCBTQBDAO. The class keeps no state of its own. Import,
 * export and delete use those helpers, while direct entity insertion throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using System.Data.Common;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// RsADONetDataSet+文件XML
    /// 计时DAO-定制块
    /// </summary>
    public class ADONetDSCBTQBTLCustomDAO : ADONetDSCBTQBDAO, ICBTQBTLCustomDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataSet">数据集</param>
        public ADONetDSCBTQBTLCustomDAO(DataSet dataSet)
            : base(dataSet)
        {
        }
        #endregion

        #region 添加新纪录
        /// <summary>
        /// 导入数据
        /// </summary>
        /// <returns></returns>
        public int ImportTLCustomRecords(IDataReader dataReader)
        {
            // Fields come from TABLE_CBT_QB_TL_CUSTOMS.GetFields(), so only the columns declared
            // there take part in the import; the base helper's result is returned as is.
            return this.ImportRecordsForEach(dataReader
                , "CBT_QB_TL_CUSTOMS"
                , TABLE_CBT_QB_TL_CUSTOMS.GetFields());
        }
        #endregion

        #region 查询
        /// <summary>
        /// 导出数据
        /// 以业务表记录为单位
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public IDataReader ExportTLCustomRecordsByDivVal(String divVal)
        {
            // Filters on the DIV_VAL column by exact string match against divVal through the base
            // helper.
            return this.ExportRecordsByStringField("CBT_QB_TL_CUSTOMS"
            , "DIV_VAL"
            , divVal);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public int DeleteTLCustomRecordsByDivVal(String divVal)
        {
            // Deletes all rows with DIV_VAL equal to divVal and returns the base helper's result.
            return this.DeleteRecordsByStringField("CBT_QB_TL_CUSTOMS"
            , "DIV_VAL"
            , divVal);
        }
        #endregion

        #region 试题库直接插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int InsertTLCustoms(IEnumerable<CBT_QB_TL_CUSTOM> entities)
        {
            // Throws NotSupportedException whatever is passed, so rows reach this table only
            // through ImportTLCustomRecords.
            throw new NotSupportedException();
        }
        #endregion
    }
}
