/*
 * Maps one row of CBT_TR_AAP_PAGES to an object with one property per column and builds instances
 * from a data reader. ReadFromDataReader converts the current row's columns through SQLValue.
 * MakeFromDataReader advances once and returns null when no row is left. MakeAllFromDataReader
 * reads every remaining row into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_AAP_PAGES表记录（报考试卷页面）映射类型
    /// </summary>
    public class CBT_TR_AAP_PAGE
    {
        /// <summary>
        /// Column names as constants. ReadFromDataReader uses string literals with the same values,
        /// so a renamed column must be changed in both places.
        /// </summary>
        public const string FIELD_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER";
        public const string FIELD_PAGE = "PAGE";
        public const string FIELD_SEQ = "SEQ";
        public const string FIELD_DURATION_SUM = "DURATION_SUM";
        public const string FIELD_PAGE_RESPONSE_FINAL = "PAGE_RESPONSE_FINAL";

        public CBT_TR_AAP_PAGE() { }

        public CBT_TR_AAP_PAGE(string applyAssessmentPaper, string page, int seq, float durationSum, string pageResponseFinal)
        {
            APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            PAGE = page;
            SEQ = seq;
            DURATION_SUM = durationSum;
            PAGE_RESPONSE_FINAL = pageResponseFinal;
        }

        public virtual string APPLY_ASSESSMENT_PAPER { get; set; }

        public virtual string PAGE { get; set; }

        public virtual int SEQ { get; set; }

        public virtual float DURATION_SUM { get; set; }

        public virtual string PAGE_RESPONSE_FINAL { get; set; }

        /// <summary>
        /// Reads the row the reader is already on and does not call Read itself, so the caller must
        /// have advanced the reader first.
        /// </summary>
        public static CBT_TR_AAP_PAGE ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_AAP_PAGE
            {
                APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["APPLY_ASSESSMENT_PAPER"]),
                PAGE = SQLValue.GetString(reader["PAGE"]),
                SEQ = SQLValue.GetInt(reader["SEQ"]),
                DURATION_SUM = SQLValue.GetSingle(reader["DURATION_SUM"]),
                PAGE_RESPONSE_FINAL = SQLValue.GetString(reader["PAGE_RESPONSE_FINAL"])
            };
        }

        public static CBT_TR_AAP_PAGE MakeFromDataReader(IDataReader reader)
        {
            // Consumes at most one row and leaves any further rows unread on the reader.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_AAP_PAGE> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_PAGE> ret = new List<CBT_TR_AAP_PAGE>();
            // Starts from the reader's current position, so rows already read are not included. An
            // empty result gives an empty list, not null.
            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }
            return ret;
        }
    }
}
