/*
 * Reads and writes item-resource rows in a DataSet-backed store, always against the
 * "CBT_QB_ITEM_RESOURCES" table. Import copies rows from a reader using the table's field list.
 * Export returns a reader filtered by division value, optionally narrowed to a set of item SIDs.
 * Delete removes one division's rows. Each method is a single call to a helper inherited from
 * ADONetDSCBTQBDAO, so filtering and row handling happen in the base class.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBItemResourceDAO : ADONetDSCBTQBDAO, ICBTQBItemResourceDAO
    {
        public ADONetDSCBTQBItemResourceDAO(DataSet dataSet) : base(dataSet) { }

        #region ICBTQBItemResourceDAO 成员

        public int ImportItemResourceRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_QB_ITEM_RESOURCES", TABLE_CBT_QB_ITEM_RESOURCES.GetFields());
        }

        public IDataReader ExportItemResourceRecordsByDivVal(string divVal)
        {
            return this.ExportRecordsByStringField("CBT_QB_ITEM_RESOURCES", "DIV_VAL", divVal);
        }

        public IDataReader ExportItemResourceRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // Both filters go through the multi-value helper together. The single division value
            // is wrapped in a one-element array so that it takes the same shape as the item SID
            // list.
            return this.ExportRecordsByStringFields("CBT_QB_ITEM_RESOURCES", new[]{
                new DataFieldValue<string>("DIV_VAL",new[]{divVal}),
                new DataFieldValue<string>("ITEM_SID",itemSIDs)
            });
        }

        public int DeleteItemResourceRecordsByDivVal(string divVal)
        {
            return this.DeleteRecordsByStringField("CBT_QB_ITEM_RESOURCES", "DIV_VAL", divVal);
        }

        #endregion
    }
}
