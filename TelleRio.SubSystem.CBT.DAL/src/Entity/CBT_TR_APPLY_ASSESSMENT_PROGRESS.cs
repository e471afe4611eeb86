/*
 * Holds the progress of one applied assessment and moves it between database rows and this object.
 * Both directions use the same five column names, and the APPLY_ASSESSMENT property is stored
 * under the SID column. ReadFromDataReader maps only the current row, while MakeFromDataReader and
 * MakeAllFromDataReader call Read to take the first row or all remaining rows. On the way out,
 * AddToDataRow creates a row from the table's schema, fills it through WriteToDataRow and then
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_APPLY_ASSESSMENT_PROGRESS
    {
        #region schema mapping

        private string _applyAssessment;
        private int _progressState;
        /// <summary>
        /// These are non-nullable DateTime fields, so an entity built with the default constructor
        /// holds DateTime.MinValue in all three until they are set.
        /// </summary>
        private DateTime _beginTime;
        private DateTime _endTime;
        private DateTime _lastSubmitTime;

        #region default .ctor

        public CBT_TR_APPLY_ASSESSMENT_PROGRESS()
        {
        }

        #endregion

        #region full .ctor

        public CBT_TR_APPLY_ASSESSMENT_PROGRESS(
            string applyAssessment, int progressState, DateTime beginTime, DateTime endTime, DateTime lastSubmitTime)
        {

            this.APPLY_ASSESSMENT = applyAssessment;
            this.PROGRESS_STATE = progressState;
            this.BEGIN_TIME = beginTime;
            this.END_TIME = endTime;
            this.LAST_SUBMIT_TIME = lastSubmitTime;
        }

        #endregion

        #region static methods to handle DataReader/DataTable

        /// <summary>
        /// The key comes from the SID column, not from a column named APPLY_ASSESSMENT, and the
        /// reader must already be positioned on a row.
        /// </summary>
        public static CBT_TR_APPLY_ASSESSMENT_PROGRESS ReadFromDataReader(IDataReader reader)
        {
            //build entity from data reader
            var entity = new CBT_TR_APPLY_ASSESSMENT_PROGRESS
            {
                APPLY_ASSESSMENT = SQLValue.GetString(reader["SID"]),
                PROGRESS_STATE = SQLValue.GetInt(reader["PROGRESS_STATE"]),
                BEGIN_TIME = SQLValue.GetDateTime(reader["BEGIN_TIME"]),
                END_TIME = SQLValue.GetDateTime(reader["END_TIME"]),
                LAST_SUBMIT_TIME = SQLValue.GetDateTime(reader["LAST_SUBMIT_TIME"]),
            };
            return entity;
        }

        public static CBT_TR_APPLY_ASSESSMENT_PROGRESS MakeFromDataReader(IDataReader reader)
        {
            // Returns null on an empty result; otherwise only the first row is consumed.
            return !reader.Read() ? null : ReadFromDataReader(reader);
        }

        public static List<CBT_TR_APPLY_ASSESSMENT_PROGRESS> MakeAllFromDataReader(IDataReader reader)
        {
            var list = new List<CBT_TR_APPLY_ASSESSMENT_PROGRESS>();
            // An empty reader gives an empty list, never null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        /// <summary>
        /// Fills a row that already exists, so its table must define all five columns or the
        /// DataRow indexer throws; unset times are written as DateTime.MinValue.
        /// </summary>
        public static void WriteToDataRow(CBT_TR_APPLY_ASSESSMENT_PROGRESS entity, DataRow row)
        {
            row["SID"] = entity.APPLY_ASSESSMENT;
            row["PROGRESS_STATE"] = entity.PROGRESS_STATE;
            row["BEGIN_TIME"] = entity.BEGIN_TIME;
            row["END_TIME"] = entity.END_TIME;
            row["LAST_SUBMIT_TIME"] = entity.LAST_SUBMIT_TIME;

        }

        public static void AddToDataRow(CBT_TR_APPLY_ASSESSMENT_PROGRESS entity, DataTable table)
        {
            // NewRow gives a detached row with the table's columns; it joins Rows only after every
            // field is set, so a failing write leaves the table unchanged.
            var row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }

        #endregion

        #region properties

        public virtual string APPLY_ASSESSMENT//(SID)
        {
            get { return _applyAssessment; }
            set { _applyAssessment = value; }
        }
        public virtual int PROGRESS_STATE//(PROGRESS_STATE)
        {
            get { return _progressState; }
            set { _progressState = value; }
        }
        public virtual DateTime BEGIN_TIME//(BEGIN_TIME)
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        public virtual DateTime END_TIME//(END_TIME)
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        public virtual DateTime LAST_SUBMIT_TIME//(LAST_SUBMIT_TIME)
        {
            get { return _lastSubmitTime; }
            set { _lastSubmitTime = value; }
        }


        #endregion

        #endregion
    }
}
