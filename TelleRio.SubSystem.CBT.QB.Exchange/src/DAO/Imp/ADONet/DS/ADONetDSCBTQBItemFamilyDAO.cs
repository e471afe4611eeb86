/*
 * Serves the question-bank item-family table from an in-memory DataSet passed to the base class,
 * rather than from a database connection. Import, export and delete each make one call to a shared
 * base-class helper. The call names the item-family table and, for export and delete, its DIV_VAL
 * column. Inserting typed entities and loading them into a dictionary throw NotSupportedException
 * here.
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
    ///  素材库ItemFamily的DataSet的实现
    /// </summary>
    public class ADONetDSCBTQBItemFamilyDAO
        : ADONetDSCBTQBDAO
        , ICBTQBItemFamilyDAO
    {
        #region ICBTQBItemFamilyDAO Members

        public ADONetDSCBTQBItemFamilyDAO(DataSet dataSet)
            : base(dataSet)
        { }

        public int ImportItemFamilyRecords(IDataReader dataReader)
        {
            // Hands the base helper the reader, the target table name and the field list defined
            // by TABLE_CBT_QB_ITEM_FAMILYS; the int returned is whatever that helper reports.
            return this.ImportRecordsForEach(
                dataReader, EntityCBTQBItemFamilys.NAME,
                TABLE_CBT_QB_ITEM_FAMILYS.GetFields());
        }

        public IDataReader ExportItemFamilyRecordsByDivVal(string divVal)
        {
            return this.ExportRecordsByStringField(
                EntityCBTQBItemFamilys.NAME, EntityCBTQBItemFamilys.DIV_VAL, divVal);
        }

        public int DeleteItemFamilyRecordsByDivVal(string divVal)
        {
            return this.DeleteRecordsByStringField(
                EntityCBTQBItemFamilys.NAME, EntityCBTQBItemFamilys.DIV_VAL, divVal);
        }

        public int InsertItemFamilys(IEnumerable<CBT_QB_ITEM_FAMILY> entities)
        {
            throw new NotSupportedException();
        }

        public Dictionary<string, CBT_QB_ITEM_FAMILY> LoadItemFamilys(string divVal)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
