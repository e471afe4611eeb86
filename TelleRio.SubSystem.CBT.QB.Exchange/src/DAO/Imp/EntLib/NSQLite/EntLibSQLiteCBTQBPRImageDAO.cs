/*
 * Imports, exports, deletes and inserts rows of the CBT_QB_PR_IMGS table on SQLite, selecting rows
 * by division value. SQL text is built from the TABLE_CBT_QB_PR_IMAGES column constants, and
 * parameters are bound inside callbacks handed to the base class's ExecuteReaderBySql and
 * ExecuteNonQueryBySql helpers.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public partial class EntLibSQLiteCBTQBPRImageDAO : EntLibSQLiteDAO, ICBTQBPRImageDAO
    {
        private EntLibSQLiteCBTQBPRImageDAO m_DAOBase { get { return this; } }

        public EntLibSQLiteCBTQBPRImageDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Hands the reader, the table name and the field list to the base import helper and
        /// returns its result.
        /// </summary>
        public int ImportPRImageRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_QB_PR_IMGS", TABLE_CBT_QB_PR_IMAGES.GetFields());
        }

        public IDataReader ExportPRImageRecordsByDivVal(string divVal)
        {
            string sql = "select * from " + "CBT_QB_PR_IMGS" + " where " + TABLE_CBT_QB_PR_IMAGES.DIV_VAL + "=@DIV_VAL";
            // The callback adds the DIV_VAL parameter to the command the helper creates. The
            // resulting reader is returned unread, and the caller must dispose it.
            IDataReader reader = ExecuteReaderBySql(sql, (command) =>
            {
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_IMAGES.DIV_VAL, DbType.String, divVal);
            });

            return reader;
        }

        public int DeletePRImageRecordsByDivVal(string divVal)
        {
            string sql = "delete from " + "CBT_QB_PR_IMGS" + " where " + TABLE_CBT_QB_PR_IMAGES.DIV_VAL + "=@DIV_VAL";
            int nAffectedRow = ExecuteNonQueryBySql(sql, (command) =>
            {
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_IMAGES.DIV_VAL, DbType.String, divVal);
            }, null);

            return nAffectedRow;
        }

        public int InsertPRImages(IEnumerable<CBT_QB_PR_IMAGE> entities)
        {
            // Only SID and DIV_VAL are written by this insert.
            string sql = "insert into " + "CBT_QB_PR_IMGS" + "("
                + TABLE_CBT_QB_PR_IMAGES.SID + ","
                + TABLE_CBT_QB_PR_IMAGES.DIV_VAL
                + ") values("
                + "@" + TABLE_CBT_QB_PR_IMAGES.SID + ","
                + "@" + TABLE_CBT_QB_PR_IMAGES.DIV_VAL + ")";

            int effectCount = 0;
            foreach (CBT_QB_PR_IMAGE entity in entities)
            {
                // Each entity runs its own statement with its own parameters. The counts are
                // summed, so an empty sequence returns 0.
                effectCount += ExecuteNonQueryBySql(sql, (command) =>
                {
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_IMAGES.SID, DbType.String, entity.SID);
                    m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_PR_IMAGES.DIV_VAL, DbType.String, entity.DIV_VAL);
                }, null);
            }

            return effectCount;
        }
    }
}
