/*
 * Maps apply-assessment-paper progress records between ADO.NET readers, DataRows and an object
 * that holds a paper key, a progress state, and begin and end times. ReadFromDataReader converts
 * the reader's current row through SQLValue. MakeFromDataReader and MakeAllFromDataReader advance
 * the reader and call it for one row or for every remaining row. WriteToDataRow fills a row from
 * the same four columns, and AddToDataRow appends such a row to a table.
 */
namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TelleRio.SubSystem.CBT.DAL.Util;
    
    public class CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS
    {
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS()
        {
        }

        public CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS(string applyAssessmentPaper, int progressState, DateTime beginTime, DateTime endTime)
        {
            APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            PROGRESS_STATE = progressState;
            BEGIN_TIME = beginTime;
            END_TIME = endTime;
        }

        /// <summary>
        /// The reader must already be on a row, because this method never calls Read. The key
        /// property is filled from the SID column, not from a column named after the property.
        /// </summary>
        public static CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS ReadFromDataReader(IDataReader reader)
        {
            CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS entity = new CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS();
            
            entity.APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["SID"]);
            entity.PROGRESS_STATE = SQLValue.GetInt(reader["PROGRESS_STATE"]);
            entity.BEGIN_TIME = SQLValue.GetDateTime(reader["BEGIN_TIME"]);
            entity.END_TIME = SQLValue.GetDateTime(reader["END_TIME"]);
            
            return entity;
        }

        public static CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once and returns null when no row remains. Any further rows are
            // left unread.
            return reader.Read() ? ReadFromDataReader(reader) : (null);
        }

        public static List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS> MakeAllFromDataReader(IDataReader reader)
        {
            // Returns an empty list, not null, when the reader has no rows.
            List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS> result = new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS>();

            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }

            return result;
        }

        public static void WriteToDataRow(CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS entity, DataRow row)
        {
            // The row must have SID, PROGRESS_STATE, BEGIN_TIME and END_TIME columns, or the
            // DataRow indexer throws.
            row["SID"] = entity.APPLY_ASSESSMENT_PAPER;
            row["PROGRESS_STATE"] = entity.PROGRESS_STATE;
            row["BEGIN_TIME"] = entity.BEGIN_TIME;
            row["END_TIME"] = entity.END_TIME;
        }

        public static void AddToDataRow(CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS entity, DataTable table)
        {
            // NewRow gives the row the table's schema, but the row joins the table only when
            // Rows.Add runs.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }


        private string _apply_assessment_paper;
        public virtual string APPLY_ASSESSMENT_PAPER
        {
            get { return _apply_assessment_paper; }
            set { _apply_assessment_paper = value; }
        }

        private int _progress_state;
        public virtual int PROGRESS_STATE
        {
            get { return _progress_state; }
            set { _progress_state = value; }
        }

        private DateTime _begin_time;
        public virtual DateTime BEGIN_TIME
        {
            get { return _begin_time; }
            set { _begin_time = value; }
        }

        private DateTime _end_time;
        public virtual DateTime END_TIME
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
    }
}
