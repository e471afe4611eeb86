/*
 * Maps one row of the timing-bundle table to an object with one property per column and builds
 * instances from a data reader. ReadFromDataReader converts the current row's ten columns through
 * SQLValue. MakeFromDataReader reads at most one row, and MakeAllFromDataReader collects every
 * remaining row. TABLE_NAME is taken from the SQLite database's constant, so code that uses it
 * follows any change made there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_AAP_TIMING_BUNDLES表记录（报考试卷计时区段）映射类型
    /// </summary>
    public class CBT_TR_AAP_TIMING_BUNDLE
    {
        /// <summary>
        /// The SQLite table; the MSSQL DAO names CBT_TR_AAP_TIMING_BUNDLES itself.
        /// </summary>
        public const string TABLE_NAME = Struct.EntLib.NSQLite.EntLibSQLiteCBTTRDatabase.TABLE_NAME_CBT_TR_AAP_TIMING_BUNDLES;

        public CBT_TR_AAP_TIMING_BUNDLE() { }

        /// <summary>
        /// Sets all ten columns at once. The parameterless constructor instead leaves strings null
        /// and numbers zero until an object initializer fills them.
        /// </summary>
        public CBT_TR_AAP_TIMING_BUNDLE(string sid, string applyAssessmentPaper, int seq, string name, float duration, float minDurationLimit, float maxDurationLimit, string referPagesContent, string accumulativeReferContent, float durationSum)
        {
            SID = sid;
            APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            SEQ = seq;
            NAME = name;
            DURATION = duration;
            MIN_DURATION_LIMIT = minDurationLimit;
            MAX_DURATION_LIMIT = maxDurationLimit;
            REFER_PAGES_CONTENT = referPagesContent;
            ACCUMULATIVE_REFER_CONTENT = accumulativeReferContent;
            DURATION_SUM = durationSum;
        }

        public virtual string SID { get; set; }

        public virtual string APPLY_ASSESSMENT_PAPER { get; set; }

        public virtual int SEQ { get; set; }

        public virtual string NAME { get; set; }

        public virtual float DURATION { get; set; }

        public virtual float MIN_DURATION_LIMIT { get; set; }

        public virtual float MAX_DURATION_LIMIT { get; set; }

        public virtual string REFER_PAGES_CONTENT { get; set; }

        public virtual string ACCUMULATIVE_REFER_CONTENT { get; set; }

        public virtual float DURATION_SUM { get; set; }

        /// <summary>
        /// Reads the row the reader is already positioned on without calling Read. Every listed
        /// column must exist in the result set, because a missing name makes the reader's indexer
        /// throw.
        /// </summary>
        public static CBT_TR_AAP_TIMING_BUNDLE ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_AAP_TIMING_BUNDLE
            {
                SID = SQLValue.GetString(reader["SID"]),
                APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["APPLY_ASSESSMENT_PAPER"]),
                SEQ = SQLValue.GetInt(reader["SEQ"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                DURATION = SQLValue.GetSingle(reader["DURATION"]),
                MIN_DURATION_LIMIT = SQLValue.GetSingle(reader["MIN_DURATION_LIMIT"]),
                MAX_DURATION_LIMIT = SQLValue.GetSingle(reader["MAX_DURATION_LIMIT"]),
                REFER_PAGES_CONTENT = SQLValue.GetString(reader["REFER_PAGES_CONTENT"]),
                ACCUMULATIVE_REFER_CONTENT = SQLValue.GetString(reader["ACCUMULATIVE_REFER_CONTENT"]),
                DURATION_SUM = SQLValue.GetSingle(reader["DURATION_SUM"])
            };
        }

        public static CBT_TR_AAP_TIMING_BUNDLE MakeFromDataReader(IDataReader reader)
        {
            // Returns null instead of throwing when no row remains, and consumes one row
            // otherwise.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_AAP_TIMING_BUNDLE> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_TIMING_BUNDLE> ret = new List<CBT_TR_AAP_TIMING_BUNDLE>();
            // Loops until Read returns false, so the reader is exhausted afterwards. Closing it is
            // left to the caller.
            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }
            return ret;
        }
    }
}
