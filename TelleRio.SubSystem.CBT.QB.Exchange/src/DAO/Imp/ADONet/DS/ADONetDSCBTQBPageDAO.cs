/*
 * Imports, exports and deletes rows of CBT_QB_PAGES for one DIV_VAL partition, each by one call to
 * an inherited ADONetDSCBTQBDAO helper with fixed table and column names. The DataSet from the
 * constructor goes only to the base, and no method here touches it directly.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using System.Data.Common;


using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBPageDAO : ADONetDSCBTQBDAO, ICBTQBPageDAO
    {
        public ADONetDSCBTQBPageDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #region ICBTQBPageDAO 成员
        /// <summary>
        /// 导入记录集
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportPageRecords(IDataReader dataReader)
        {
            // The string CBT_QB_PAGES and TABLE_CBT_QB_PAGES.GetFields() are separate sources for
            // the same table, so they must be renamed together.
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_PAGES",
                TABLE_CBT_QB_PAGES.GetFields()
                );

        }

        /// <summary>
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        public IDataReader ExportPageRecordsByDivVal(string divVal)
        {
            return base.ExportRecordsByStringField("CBT_QB_PAGES",
                "DIV_VAL", divVal);
        }

        /// <summary>
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        public int DeletePageRecordsByDivVal(string divVal)
        {
            // Shares its table and DIV_VAL column with the export above. divVal is passed through
            // unchecked, so a null or empty value goes straight to the base helper.
            return base.DeleteRecordsByStringField("CBT_QB_PAGES",
               "DIV_VAL", divVal);
        }

        #endregion
    }
}
