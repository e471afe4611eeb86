/*
 * Serves the lead table from an in-memory DataSet, following the same pattern as the item-family
 * DataSet DAO. Import, export and delete each delegate to one base-class helper keyed by the lead
 * table name and, for export and delete, its DIV_VAL column. InsertLeads throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    ///  素材库Lead的DataSet的实现
    /// </summary>
    public class ADONetDSCBTQBLeadDAO
        : ADONetDSCBTQBDAO
        , ICBTQBLeadDAO
    {
        public ADONetDSCBTQBLeadDAO(DataSet dataSet)
            : base(dataSet)
        { }

        #region ICBTQBLeadDAO Members

        public int ImportLeadRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(
                dataReader, EntityCBTQBLeads.NAME,
                TABLE_CBT_QB_LEADS.GetFields());
        }

        public IDataReader ExportLeadRecordsByDivVal(string divVal)
        {
            // Export and delete both select rows whose DIV_VAL equals divVal, with the matching
            // done inside the base helper.
            return this.ExportRecordsByStringField(
                EntityCBTQBLeads.NAME, EntityCBTQBLeads.DIV_VAL, divVal);
        }

        public int DeleteLeadRecordsByDivVal(string divVal)
        {
            return this.DeleteRecordsByStringField(
                EntityCBTQBLeads.NAME, EntityCBTQBLeads.DIV_VAL, divVal);
        }

        public int InsertLeads(IEnumerable<CBT_QB_LEAD> entities)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
