/*
 * Maps one row of a page-response table between ADO.NET data and a plain object with seven
 * properties. ReadFromDataReader copies the reader's current row column by column through
 * SQLValue. MakeFromDataReader and MakeAllFromDataReader advance the reader themselves and hand
 * each row to it, so callers must not call Read first. WriteToDataRow goes the other way, and
 * AddToDataRow wraps it to append a new row to a DataTable whose columns carry the same names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_AAP_PAGE_RESPONSE
    {
        private string _SID;
        private string _APPLY_ASSESSMENT_PAPER;
        private string _PAGE;
        private float _DURATION;
        private DateTime _SUBMIT_TIME;
        private string _SUBMIT_REASON;
        private string _HASHCODE;

        public CBT_TR_AAP_PAGE_RESPONSE()
        {
        }

        /// <summary>
        /// Assigns through the virtual properties rather than the fields, so a subclass that
        /// overrides a setter also sees the constructor's values.
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE(string sid, string applyAssessmentPaper, string page, float duration, DateTime submitTime, string submitReason, string hashcode)
        {
            this.SID = sid;
            this.APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            this.PAGE = page;
            this.DURATION = duration;
            this.SUBMIT_TIME = submitTime;
            this.SUBMIT_REASON = submitReason;
            this.HASHCODE = hashcode;
        }
        /// <summary>
        /// Maps whatever row the reader is on and never calls Read itself, so it needs a prior
        /// successful Read. Columns are looked up by name, so their order in the query does not
        /// matter.
        /// </summary>
        public static CBT_TR_AAP_PAGE_RESPONSE ReadFromDataReader(IDataReader reader)
        {
            CBT_TR_AAP_PAGE_RESPONSE entity = new CBT_TR_AAP_PAGE_RESPONSE();

            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["APPLY_ASSESSMENT_PAPER"]);
            entity.PAGE = SQLValue.GetString(reader["PAGE"]);
            entity.DURATION = SQLValue.GetSingle(reader["DURATION"]);
            entity.SUBMIT_TIME = SQLValue.GetDateTime(reader["SUBMIT_TIME"]);
            entity.SUBMIT_REASON = SQLValue.GetString(reader["SUBMIT_REASON"]);
            entity.HASHCODE = SQLValue.GetString(reader["HASHCODE"]);

            return entity;
        }

        public static CBT_TR_AAP_PAGE_RESPONSE MakeFromDataReader(IDataReader reader)
        {
            // Advances exactly once. On an empty result Read returns false and null comes back;
            // with several rows only the first is mapped and the rest stay unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_AAP_PAGE_RESPONSE> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE> list = new List<CBT_TR_AAP_PAGE_RESPONSE>();

            // Consumes the reader to its end, and an empty result gives an empty list rather than
            // null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        /// <summary>
        /// Reads only the SID column, so the query may return just that column.
        /// </summary>
        public static List<string> MakeAllSIDsFromDataReader(IDataReader reader)
        {
            List<string> list = new List<string>();

            while (reader.Read())
            {
                list.Add(SQLValue.GetString(reader["SID"]));
            }
            return list;
        }

        /// <summary>
        /// Sets values by column name, so the row's table needs all seven columns. No SQLValue
        /// conversion is applied on this side.
        /// </summary>
        public static void WriteToDataRow(CBT_TR_AAP_PAGE_RESPONSE entity, DataRow row)
        {
            row["SID"] = entity.SID;
            row["PAGE"] = entity.PAGE;
            row["DURATION"] = entity.DURATION;
            row["SUBMIT_TIME"] = entity.SUBMIT_TIME;
            row["SUBMIT_REASON"] = entity.SUBMIT_REASON;
            row["HASHCODE"] = entity.HASHCODE;
            row["APPLY_ASSESSMENT_PAPER"] = entity.APPLY_ASSESSMENT_PAPER;
        }

        public static void AddToDataRow(CBT_TR_AAP_PAGE_RESPONSE entity, DataTable table)
        {
            // NewRow gives a row shaped by the table's schema but not yet in it. Rows.Add attaches
            // the row only after WriteToDataRow has filled it.
            DataRow row = table.NewRow();

            WriteToDataRow(entity, row);

            table.Rows.Add(row);
        }

        public virtual string SID
        {
            set { _SID = value; }
            get { return _SID; }
        }

        public virtual string APPLY_ASSESSMENT_PAPER
        {
            set { _APPLY_ASSESSMENT_PAPER = value; }
            get { return _APPLY_ASSESSMENT_PAPER; }
        }

        public virtual string PAGE
        {
            set { _PAGE = value; }
            get { return _PAGE; }
        }

        public virtual float DURATION
        {
            set { _DURATION = value; }
            get { return _DURATION; }
        }

        public virtual DateTime SUBMIT_TIME
        {
            set { _SUBMIT_TIME = value; }
            get { return _SUBMIT_TIME; }
        }

        public virtual string SUBMIT_REASON
        {
            set { _SUBMIT_REASON = value; }
            get { return _SUBMIT_REASON; }
        }

        public virtual string HASHCODE
        {
            set { _HASHCODE = value; }
            get { return _HASHCODE; }
        }
    }
}
