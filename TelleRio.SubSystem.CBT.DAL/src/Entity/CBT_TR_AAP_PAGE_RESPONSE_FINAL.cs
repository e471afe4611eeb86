/*
 * Holds one row of a final page response: the row id, the applied assessment paper, the page, a
 * duration, the submit time, the submit reason and a hash code. Its static helpers convert between
 * the entity and ADO.NET. ReadFromDataReader maps the reader's current row through SQLValue
 * converters. MakeFromDataReader and MakeAllFromDataReader advance the reader and call it once per
 * row. WriteToDataRow and AddToDataRow go the other way, into a DataTable whose columns use the
 * same names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_AAP_PAGE_RESPONSE_FINAL
    {
        private string sid;
        private string applyAssessmentPaper;
        private string page;
        private float duration;
        private DateTime submitTime;
        private string submitReason;
        private string hashcode;

        /// <summary>
        /// Needed by the object initializer in ReadFromDataReader, which sets each property after
        /// construction.
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE_FINAL()
        {
        }

        /// <summary>
        /// Values go through the virtual properties rather than the fields, so a subclass
        /// overriding a setter also sees constructor input.
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE_FINAL(String sid, String applyAssessmentPaper, String page,
            float duration, DateTime submitTime, String submitReason, String hashcode)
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
        /// Maps the reader's current row without advancing it, so the caller must already have
        /// called Read and got true. Each listed column must be present in the result set. DURATION
        /// is read as Single to match the float field.
        /// </summary>
        public static CBT_TR_AAP_PAGE_RESPONSE_FINAL ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_AAP_PAGE_RESPONSE_FINAL()
            {
                SID = SQLValue.GetString(reader["SID"]),
                APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["APPLY_ASSESSMENT_PAPER"]),
                PAGE = SQLValue.GetString(reader["PAGE"]),
                DURATION = SQLValue.GetSingle(reader["DURATION"]),
                SUBMIT_TIME = SQLValue.GetDateTime(reader["SUBMIT_TIME"]),
                SUBMIT_REASON = SQLValue.GetString(reader["SUBMIT_REASON"]),
                HASHCODE = SQLValue.GetString(reader["HASHCODE"])
            };
        }

        /// <summary>
        /// Advances the reader once and maps that row. It returns null when there is no row, and it
        /// never reads any further rows.
        /// </summary>
        public static CBT_TR_AAP_PAGE_RESPONSE_FINAL MakeFromDataReader(IDataReader reader)
        {
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        /// <summary>
        /// Reads until the reader is exhausted, so an empty result gives an empty list rather than
        /// null, and the reader is left at its end.
        /// </summary>
        public static List<CBT_TR_AAP_PAGE_RESPONSE_FINAL> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE_FINAL> results = new List<CBT_TR_AAP_PAGE_RESPONSE_FINAL>();
            while (reader.Read())
            {
                results.Add(CBT_TR_AAP_PAGE_RESPONSE_FINAL.ReadFromDataReader(reader));
            }
            return results;
        }

        /// <summary>
        /// Every one of the seven columns must exist in the row's table. Column order in the table
        /// does not matter because values are assigned by name.
        /// </summary>
        public static void WriteToDataRow(CBT_TR_AAP_PAGE_RESPONSE_FINAL entity, DataRow row)
        {
            row["SID"] = entity.SID;
            row["PAGE"] = entity.PAGE;
            row["DURATION"] = entity.DURATION;
            row["SUBMIT_TIME"] = entity.SUBMIT_TIME;
            row["SUBMIT_REASON"] = entity.SUBMIT_REASON;
            row["HASHCODE"] = entity.HASHCODE;
            row["APPLY_ASSESSMENT_PAPER"] = entity.APPLY_ASSESSMENT_PAPER;
        }

        /// <summary>
        /// The row is created from the table's own schema and appended only after all fields are
        /// written, so a failure while writing leaves the table unchanged.
        /// </summary>
        public static void AddToDataRow(CBT_TR_AAP_PAGE_RESPONSE_FINAL entity, DataTable table)
        {
            DataRow row = table.NewRow();
            CBT_TR_AAP_PAGE_RESPONSE_FINAL.WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }

        #region public
        public virtual String SID
        {
            get
            {
                return this.sid;
            }
            set
            {
                this.sid = value;
            }
        }

        public virtual String APPLY_ASSESSMENT_PAPER
        {
            get
            {
                return this.applyAssessmentPaper;
            }
            set
            {
                this.applyAssessmentPaper = value;
            }
        }

        public virtual String PAGE
        {
            get
            {
                return this.page;
            }
            set
            {
                this.page = value;
            }
        }

        public virtual float DURATION
        {
            get
            {
                return this.duration;
            }
            set
            {
                this.duration = value;
            }
        }

        public virtual DateTime SUBMIT_TIME
        {
            get
            {
                return this.submitTime;
            }
            set
            {
                this.submitTime = value;
            }
        }

        public virtual String SUBMIT_REASON
        {
            get
            {
                return this.submitReason;
            }
            set
            {
                this.submitReason = value;
            }
        }

        public virtual String HASHCODE
        {
            get
            {
                return this.hashcode;
            }
            set
            {
                this.hashcode = value;
            }
        }
        #endregion
    }
}
