/*
 * Reads and writes rows of CBT_QB_PR_IMAGES in the shared DataSet. Import, export and delete work
 * only by DIV_VAL through base-class helpers, and insert adds entities through ADONetDSCBTQBRows.
 * No method selects single rows by SID.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// CBT_QB_PR_IMAGES表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBPRImageDAO : ADONetDSCBTQBDAO, ICBTQBPRImageDAO
    {
        private const string TABLE_NAME = "CBT_QB_PR_IMAGES";

        public ADONetDSCBTQBPRImageDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportPRImageRecords(IDataReader dataReader)
        {
            // The fields taken from the reader come from TABLE_CBT_QB_PR_IMAGES; the base helper's
            // integer result is returned unchanged.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PR_IMAGES.GetFields());
        }

        public IDataReader ExportPRImageRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public int DeletePRImageRecordsByDivVal(string divVal)
        {
            // Affects only this table; rows in other tables with the same DIV_VAL stay.
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertPRImages(IEnumerable<CBT_QB_PR_IMAGE> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }
    }
}
