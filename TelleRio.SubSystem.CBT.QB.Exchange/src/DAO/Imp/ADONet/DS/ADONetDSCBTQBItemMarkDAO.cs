/*
 * Exposes the CBT_QB_ITEM_MARKS table over a DataSet handed to the base class. Each operation
 * forwards the table name and column names to an inherited import, export or delete helper and
 * returns its result. Rows are selected either by division value alone or by division value
 * together with a set of item SIDs.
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
    /// <para>基于ADONetDS实现的针对CBT_QB_ITEM_MARKS表的数据访问对象类。</para>
    /// </summary>
    public partial class ADONetDSCBTQBItemMarkDAO : ADONetDSCBTQBDAO, ICBTQBItemMarkDAO
    {
        #region 构造函数

        /// <summary>
        /// 创建ADONetDSCBTQBItemMarkDAO的一个实例
        /// </summary>
        /// <param name="dataSet">数据集对象</param>
        public ADONetDSCBTQBItemMarkDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        #endregion 构造函数

        #region ICBTQBItemMarkDAO成员

        public int ImportItemMarkRecords(IDataReader dataReader)
        {
            // Uses the field list from TABLE_CBT_QB_ITEM_MARKS so the helper knows which columns
            // to copy from the reader.
            return ImportRecordsForEach(dataReader, "CBT_QB_ITEM_MARKS", TABLE_CBT_QB_ITEM_MARKS.GetFields());
        }

        public IDataReader ExportItemMarkRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField("CBT_QB_ITEM_MARKS", "DIV_VAL", divVal);
        }

        public IDataReader ExportItemMarkRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // The ITEM_SID column is matched directly against the caller's item SIDs. The division
            // value is wrapped in a one-element array to fit the multi-value filter type.
            return ExportRecordsByStringFields("CBT_QB_ITEM_MARKS", new DataFieldValue<string>[] {
                new DataFieldValue<string>("DIV_VAL", new string[] { divVal }),
                new DataFieldValue<string>("ITEM_SID", itemSIDs)
            });
        }

        public int DeleteItemMarkRecordsByDivVal(string divVal)
        {
            return DeleteRecordsByStringField("CBT_QB_ITEM_MARKS", "DIV_VAL", divVal);
        }

        #endregion ICBTQBItemMarkDAO成员
    }
}
