/*
 * Exposes the CBT_QB_TIMING_BUNDLES table over a DataSet handed to the base class. It offers three
 * operations: import from a reader, export by division value and delete by division value. Each
 * one forwards the table name and column names to an inherited helper and returns that helper's
 * result.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
    using TelleRio.SubSystem.CBT.DAL.Util;
    using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// <para>基于ADONetDS实现的针对CBT_QB_TIMING_BUNDLES表的数据访问对象类。</para>
    /// </summary>
    public partial class ADONetDSCBTQBTimingBundleDAO : ADONetDSCBTQBDAO, ICBTQBTimingBundleDAO
    {
        #region 构造函数

        /// <summary>
        /// 创建ADONetDSCBTQBTimingBundleDAO的一个实例
        /// </summary>
        /// <param name="dataSet">数据集对象</param>
        public ADONetDSCBTQBTimingBundleDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #endregion 构造函数

        #region ICBTQBTimingBundleDAO成员

        public int ImportTimingBundleRecords(IDataReader dataReader)
        {
            // The field list comes from TABLE_CBT_QB_TIMING_BUNDLES and tells the helper which
            // columns to read.
            return ImportRecordsForEach(dataReader, "CBT_QB_TIMING_BUNDLES", TABLE_CBT_QB_TIMING_BUNDLES.GetFields());
        }

        public IDataReader ExportTimingBundleRecordsByDivVal(string divVal)
        {
            // Filters on the DIV_VAL column only; no per-item export is offered for this table.
            return ExportRecordsByStringField("CBT_QB_TIMING_BUNDLES", "DIV_VAL", divVal);
        }

        public int DeleteTimingBundleRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField("CBT_QB_TIMING_BUNDLES", "DIV_VAL", divVal);
        }

        #endregion ICBTQBTimingBundleDAO成员
    }
}
