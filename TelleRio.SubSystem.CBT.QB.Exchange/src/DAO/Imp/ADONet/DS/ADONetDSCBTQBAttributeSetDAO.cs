/*
 * Imports, exports and deletes attribute-set rows for one DIV_VAL partition, each by a single call
 * to an inherited ADONetDSCBTQBDAO helper. The only values this part adds are the table name
 * string, the field list and the filter column.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using System.Data.Common;


using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBAttributeSetDAO : ADONetDSCBTQBDAO, ICBTQBAttributeSetDAO
    {
        public ADONetDSCBTQBAttributeSetDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #region ICBTQBAttributeSetDAO 成员
        /// <summary>
        /// 导入记录集
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportAttributeSetRecords(IDataReader dataReader)
        {
            // The table name literal and the field list from TABLE_CBT_QB_ATTRIBUTE_SETS are
            // chosen separately. A rename must change both so they still describe the same table.
            return base.ImportRecordsForEach(dataReader,
                "CBT_QB_ATTRIBUTE_SETS",
                TABLE_CBT_QB_ATTRIBUTE_SETS.GetFields()
                );

        }

        /// <summary>
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        public IDataReader ExportAttributeSetRecordsByDivVal(string divVal)
        {
            return base.ExportRecordsByStringField("CBT_QB_ATTRIBUTE_SETS",
                "DIV_VAL", divVal);
        }

        /// <summary>
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        /// </summary>
        /// <param name="divVal"></param>
        /// <returns></returns>
        public int DeleteAttributeSetRecordsByDivVal(string divVal)
        {
            // Passes the same table and DIV_VAL column as the export above. The two stay paired
            // only while these literals match.
            return base.DeleteRecordsByStringField("CBT_QB_ATTRIBUTE_SETS",
               "DIV_VAL", divVal);
        }

        #endregion
    }
}
