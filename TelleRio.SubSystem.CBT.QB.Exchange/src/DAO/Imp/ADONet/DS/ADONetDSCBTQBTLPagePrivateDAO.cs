/*
 * Imports, exports and deletes rows of CBT_QB_TL_PAGE_PRIVATES scoped by DIV_VAL, with each method
 * forwarding to one inherited ADONetDSCBTQBDAO helper. This part keeps no state of its own beyond
 * what its constructor hands to the base.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using System.Data.Common;


using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBTLPagePrivateDAO : ADONetDSCBTQBDAO, ICBTQBTLPagePrivateDAO
    {
        public ADONetDSCBTQBTLPagePrivateDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #region ICBTQBTLPagePrivateDAO 成员
        /// <summary>
        /// 导入记录集
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportTLPagePrivateRecords(IDataReader dataReader)
        {
            // The table name string and TABLE_CBT_QB_TL_PAGE_PRIVATES.GetFields() are given
            // separately, so both must change together if the table is renamed.
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_TL_PAGE_PRIVATES",
                TABLE_CBT_QB_TL_PAGE_PRIVATES.GetFields()
                );

        }

        /// <summary>
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        public IDataReader ExportTLPagePrivateRecordsByDivVal(string divVal)
        {
            // Returns the base helper's reader as it is. The table and column literals here must
            // match those in the delete below, or export and delete would address different rows.
            return base.ExportRecordsByStringField("CBT_QB_TL_PAGE_PRIVATES",
                "DIV_VAL", divVal);
        }

        /// <summary>
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        public int DeleteTLPagePrivateRecordsByDivVal(string divVal)
        {
            return base.DeleteRecordsByStringField("CBT_QB_TL_PAGE_PRIVATES",
               "DIV_VAL", divVal);
        }
        #endregion
    }
}
