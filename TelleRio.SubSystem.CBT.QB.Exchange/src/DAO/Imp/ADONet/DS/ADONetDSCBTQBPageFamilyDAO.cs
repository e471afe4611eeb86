/*
 * Gives the "CBT_QB_PAGE_FAMILYS" table of the DataSet-backed store the same import, division
 * export and division delete as the other DataSet DAOs. Each method delegates to an inherited
 * helper with this table's name and, for import, the field list from TABLE_CBT_QB_PAGE_FAMILYS.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBPageFamilyDAO : ADONetDSCBTQBDAO, ICBTQBPageFamilyDAO
    {
        public ADONetDSCBTQBPageFamilyDAO(DataSet dataSet) : base(dataSet) { }

        #region ICBTQBPageFamilyDAO 成员

        public int ImportPageFamilyRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_QB_PAGE_FAMILYS", TABLE_CBT_QB_PAGE_FAMILYS.GetFields());
        }

        public IDataReader ExportPageFamilyRecordsByDivVal(string divVal)
        {
            return this.ExportRecordsByStringField("CBT_QB_PAGE_FAMILYS", "DIV_VAL", divVal);
        }

        public int DeletePageFamilyRecordsByDivVal(string divVal)
        {
            return this.DeleteRecordsByStringField("CBT_QB_PAGE_FAMILYS", "DIV_VAL", divVal);
        }

        #endregion
    }
}
