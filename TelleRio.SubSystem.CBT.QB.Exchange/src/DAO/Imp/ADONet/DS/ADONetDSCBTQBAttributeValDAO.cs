/*
 * Imports, exports and deletes rows of the CBT_QB_ATTRIBUTE_VALS table in a DataSet-backed store.
 * Each operation delegates to an inherited helper, which gets the table name and, for export and
 * delete, the DIV_VAL column and value.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBAttributeValDAO : ADONetDSCBTQBDAO, ICBTQBAttributeValDAO
    {
        public ADONetDSCBTQBAttributeValDAO(DataSet dataSet)
            : base(dataSet) { }

        #region ICBTQBAttributeValDAO 成员
        /// <summary>
        /// Hands the reader to the base helper together with the table's field list from
        /// TABLE_CBT_QB_ATTRIBUTE_VALS, and returns the helper's count.
        /// </summary>
        public int ImportAttributeValRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_QB_ATTRIBUTE_VALS", TABLE_CBT_QB_ATTRIBUTE_VALS.GetFields());
        }

        public IDataReader ExportAttributeValRecordsByDivVal(string divVal)
        {
            return this.ExportRecordsByStringField("CBT_QB_ATTRIBUTE_VALS", "DIV_VAL", divVal);
        }

        public int DeleteAttributeValRecordsByDivVal(string divVal)
        {
            return this.DeleteRecordsByStringField("CBT_QB_ATTRIBUTE_VALS", "DIV_VAL", divVal);
        }
        #endregion
    }
}
