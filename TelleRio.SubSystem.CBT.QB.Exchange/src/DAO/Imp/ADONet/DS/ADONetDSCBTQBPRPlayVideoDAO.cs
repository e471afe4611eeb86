/*
 * Reads and writes rows of CBT_QB_PR_PLAY_VIDEOS in the shared DataSet. Import, export and delete
 * work by DIV_VAL through base-class helpers, and insert goes through ADONetDSCBTQBRows. None of
 * the methods filters on a SID.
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
    /// CBT_QB_PR_PLAY_VIDEOS表的内存数据集(DataSet)实现
    /// </summary>
    public class ADONetDSCBTQBPRPlayVideoDAO : ADONetDSCBTQBDAO, ICBTQBPRPlayVideoDAO
    {
        private const string TABLE_NAME = "CBT_QB_PR_PLAY_VIDEOS";

        public ADONetDSCBTQBPRPlayVideoDAO(DataSet dataSet)
            : base(dataSet)
        {
        }

        public int ImportPRPlayVideoRecords(IDataReader dataReader)
        {
            // TABLE_CBT_QB_PR_PLAY_VIDEOS supplies the field list the base import helper uses for
            // this table.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_PR_PLAY_VIDEOS.GetFields());
        }

        public IDataReader ExportPRPlayVideoRecordsByDivVal(string divVal)
        {
            return ExportRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        public int DeletePRPlayVideoRecordsByDivVal(string divVal)
        {
            // Only this table is touched, so rows in CBT_QB_PR_PLAYS under the same DIV_VAL need
            // their own delete call.
            return DeleteRecordsByStringField(TABLE_NAME, "DIV_VAL", divVal);
        }

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertPRPlayVideos(IEnumerable<CBT_QB_PR_PLAY_VIDEO> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }
    }
}
