/*
 * Exposes the CBT_QB_GAPMATCH_INTERACTIONS table over a DataSet handed to the base class. Each
 * operation passes the table name and column names to an inherited helper and returns that
 * helper's result. Rows can be imported from a reader, or exported and deleted by division value.
 * They can also be exported for a set of items, which first resolves those items to interaction
 * SIDs.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
    using TelleRio.SubSystem.CBT.DAL.Util;
    using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
    using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// <para>基于ADONetDS实现的针对CBT_QB_GAPMATCH_INTERACTIONS表的数据访问对象类。</para>
    /// </summary>
    public partial class ADONetDSCBTQBGapMatchInteractionDAO : ADONetDSCBTQBDAO, ICBTQBGapMatchInteractionDAO
    {
        #region 构造函数

        /// <summary>
        /// 创建ADONetDSCBTQBGapMatchInteractionDAO的一个实例
        /// </summary>
        /// <param name="dataSet">数据集对象</param>
        public ADONetDSCBTQBGapMatchInteractionDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #endregion 构造函数

        #region ICBTQBGapMatchInteractionDAO成员

        /// <summary>
        /// Passes the reader with the field list from TABLE_CBT_QB_GAPMATCH_INTERACTIONS to the
        /// inherited import helper and returns its count unchanged.
        /// </summary>
        public int ImportGapMatchInteractionRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_QB_GAPMATCH_INTERACTIONS", TABLE_CBT_QB_GAPMATCH_INTERACTIONS.GetFields());
        }

        public IDataReader ExportGapMatchInteractionRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField("CBT_QB_GAPMATCH_INTERACTIONS", "DIV_VAL", divVal);
        }

        public IDataReader ExportGapMatchInteractionRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // This table is not filtered by item directly: the item SIDs are first turned into
            // interaction SIDs for the same divVal.
            List<string> interactionSIDs = GetInteractionSIDsByItemSIDs(divVal, itemSIDs);
            // Two filters go to the multi-field export: a one-element array holding divVal for
            // DIV_VAL, and the resolved interaction list for SID.
            return ExportRecordsByStringFields("CBT_QB_GAPMATCH_INTERACTIONS", new DataFieldValue<string>[] {
                new DataFieldValue<string>("DIV_VAL", new string[] { divVal }),
                new DataFieldValue<string>("SID", interactionSIDs)
            });
        }

        public int DeleteGapMatchInteractionRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField("CBT_QB_GAPMATCH_INTERACTIONS", "DIV_VAL", divVal);
        }

        #endregion ICBTQBGapMatchInteractionDAO成员
    }
}
