/*
 * Maps one row of CBT_TR_ASSESSMENT_PAPERS to an object with one property per column and turns
 * data-reader rows into instances. ReadFromDataReader converts the current row through SQLValue,
 * including the three DateTime columns and the two int columns. MakeFromDataReader reads at most
 * one row, and MakeAllFromDataReader gathers every remaining row into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_ASSESSMENT_PAPERS表记录（测试评估试卷）映射类型
    /// </summary>
    public class CBT_TR_ASSESSMENT_PAPER
    {
        /// <summary>
        /// Leaves every string null and every DateTime at DateTime.MinValue until the properties
        /// are set.
        /// </summary>
        public CBT_TR_ASSESSMENT_PAPER() { }

        public CBT_TR_ASSESSMENT_PAPER(string paper, string assessment, string testing, DateTime createTime, int usingState, DateTime effectiveBeginTime, DateTime effectiveEndTime, int usingCount, string extractInfo, string extractPolicy)
        {
            PAPER = paper;
            ASSESSMENT = assessment;
            TESTING = testing;
            CREATE_TIME = createTime;
            USING_STATE = usingState;
            EFFECTIVE_BEGIN_TIME = effectiveBeginTime;
            EFFECTIVE_END_TIME = effectiveEndTime;
            USING_COUNT = usingCount;
            EXTRACT_INFO = extractInfo;
            EXTRACT_POLICY = extractPolicy;
        }

        public virtual string PAPER { get; set; }

        public virtual string ASSESSMENT { get; set; }

        public virtual string TESTING { get; set; }

        public virtual DateTime CREATE_TIME { get; set; }

        public virtual int USING_STATE { get; set; }

        public virtual DateTime EFFECTIVE_BEGIN_TIME { get; set; }

        public virtual DateTime EFFECTIVE_END_TIME { get; set; }

        public virtual int USING_COUNT { get; set; }

        public virtual string EXTRACT_INFO { get; set; }

        public virtual string EXTRACT_POLICY { get; set; }

        /// <summary>
        /// Reads only the reader's current row, so the caller must already have called Read and
        /// received true.
        /// </summary>
        public static CBT_TR_ASSESSMENT_PAPER ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_ASSESSMENT_PAPER
            {
                PAPER = SQLValue.GetString(reader["PAPER"]),
                ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                EFFECTIVE_BEGIN_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_BEGIN_TIME"]),
                EFFECTIVE_END_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_END_TIME"]),
                USING_COUNT = SQLValue.GetInt(reader["USING_COUNT"]),
                EXTRACT_INFO = SQLValue.GetString(reader["EXTRACT_INFO"]),
                EXTRACT_POLICY = SQLValue.GetString(reader["EXTRACT_POLICY"])
            };
        }

        public static CBT_TR_ASSESSMENT_PAPER MakeFromDataReader(IDataReader reader)
        {
            // Returns null when the reader has no further row, so callers expecting one paper
            // should test for null.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_ASSESSMENT_PAPER> MakeAllFromDataReader(IDataReader reader)
        {
            // Returns an empty list, never null, when no rows remain. The reader is left exhausted
            // but not closed.
            List<CBT_TR_ASSESSMENT_PAPER> ret = new List<CBT_TR_ASSESSMENT_PAPER>();
            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }
            return ret;
        }
    }
}
