/*
 * Holds one candidate paper result row: candidate, testing, assessment, paper and topic
 * identifiers, an integer, a timestamp, a float, two codes and seven CBT_TR_ reference
 * identifiers. Rows are built by ReadFromDataReader, which maps the reader's current row column by
 * column. MakeFromDataReader and MakeAllFromDataReader decide how far the reader moves, and the
 * EntLib reader subclass calls ReadFromDataReader as its per-row hook. All properties are virtual,
 * so a subclass can override them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
    using System.Data;
    using System.Data.SqlClient;
    using TelleRio.SubSystem.CBT.DAL.Util;    

    public partial class WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT
    {
        public WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT() { }

        /// <summary>
        /// Takes all eighteen values in column order. The arguments must be given in exactly this
        /// order, because many of them are adjacent strings and swapping two of them still
        /// compiles.
        /// </summary>
        public WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT(String sid, String candidate, String testing, String assessment, String paper, String topicno, Int32 dlcs, DateTime jssj, float emfs, String assessmentCode, String provinceCode, String cbt_tr_session_sid, String cbt_tr_aa_sid, String cbt_tr_aap_sid, String cbt_tr_paper_sid, String cbt_tr_assessment_sid, String cbt_tr_testing_sid, String cbt_tr_exam_sid)
            : this()
        {
			 this.SID=sid;
			 this.CANDIDATE=candidate;
			 this.TESTING=testing;
			 this.ASSESSMENT=assessment;
			 this.PAPER=paper;
			 this.TOPICNO=topicno;
			 this.DLCS=dlcs;
			 this.JSSJ=jssj;
			 this.EMFS=emfs;
			 this.ASSESSMENT_CODE=assessmentCode;
			 this.PROVINCE_CODE=provinceCode;
			this.CBT_TR_SESSION_SID=cbt_tr_session_sid;
			this.CBT_TR_AA_SID=cbt_tr_aa_sid;
			this.CBT_TR_AAP_SID=cbt_tr_aap_sid;
			this.CBT_TR_PAPER_SID=cbt_tr_paper_sid;
			this.CBT_TR_ASSESSMENT_SID=cbt_tr_assessment_sid;
			this.CBT_TR_TESTING_SID=cbt_tr_testing_sid;
			this.CBT_TR_EXAM_SID=cbt_tr_exam_sid;
		}

        /// <summary>
        /// Maps the current row by column name, so every listed column must exist in the result
        /// set; the reader is not advanced.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT ReadFromDataReader(IDataReader reader)
        {
            // DLCS, JSSJ and EMFS are converted by the typed SQLValue helpers GetInt, GetDateTime
            // and GetSingle, while the other fifteen columns are read through GetString.
            return new WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT()
            {
                                 
                                SID = SQLValue.GetString(reader["SID"]),
                                CANDIDATE = SQLValue.GetString(reader["CANDIDATE"]),
                                TESTING = SQLValue.GetString(reader["TESTING"]),
                                ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                                PAPER = SQLValue.GetString(reader["PAPER"]),
                                TOPICNO = SQLValue.GetString(reader["TOPICNO"]),
                                DLCS = SQLValue.GetInt(reader["DLCS"]),
                                JSSJ = SQLValue.GetDateTime(reader["JSSJ"]),
                                EMFS = SQLValue.GetSingle(reader["EMFS"]),
                                ASSESSMENT_CODE = SQLValue.GetString(reader["ASSESSMENT_CODE"]),
                                PROVINCE_CODE = SQLValue.GetString(reader["PROVINCE_CODE"]),
                                CBT_TR_SESSION_SID=SQLValue.GetString(reader["CBT_TR_SESSION_SID"]),
                                CBT_TR_AA_SID=SQLValue.GetString(reader["CBT_TR_AA_SID"]),
                                CBT_TR_AAP_SID=SQLValue.GetString(reader["CBT_TR_AAP_SID"]),
                                CBT_TR_PAPER_SID=SQLValue.GetString(reader["CBT_TR_PAPER_SID"]),
                                CBT_TR_ASSESSMENT_SID=SQLValue.GetString(reader["CBT_TR_ASSESSMENT_SID"]),
                                CBT_TR_TESTING_SID=SQLValue.GetString(reader["CBT_TR_TESTING_SID"]),
                                CBT_TR_EXAM_SID=SQLValue.GetString(reader["CBT_TR_EXAM_SID"])
                            };
        }

        /// <summary>
        /// Advances one row and maps it, or returns null on an empty result; any remaining rows are
        /// left for the caller.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT MakeFromDataReader(IDataReader reader)
        {
            return reader.Read() ? WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Reads until the reader is exhausted; with no rows it returns an empty list.
        /// </summary>
        public static List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> result = new List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT>();
            while (reader.Read())
            {
                result.Add(WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.ReadFromDataReader(reader));
            }
            return result;
        }

        public virtual String SID { get; set; }
        public virtual String CANDIDATE { get; set; }
        public virtual String TESTING { get; set; }
        public virtual String ASSESSMENT { get; set; }
        public virtual String PAPER { get; set; }
        public virtual String TOPICNO { get; set; }
        public virtual Int32 DLCS { get; set; }
        public virtual DateTime JSSJ { get; set; }
        /// <summary>
        /// Single-precision, matching the GetSingle conversion in ReadFromDataReader.
        /// </summary>
        public virtual float EMFS { get; set; }
        public virtual String ASSESSMENT_CODE { get; set; }
        public virtual String PROVINCE_CODE { get; set; }
        /// <summary>
        /// The seven CBT_TR_ properties are plain string identifiers, and nothing in this class
        /// resolves them to objects.
        /// </summary>
        public virtual String CBT_TR_SESSION_SID { get; set; }
        public virtual String CBT_TR_AA_SID { get; set; }
        public virtual String CBT_TR_AAP_SID { get; set; }
        public virtual String CBT_TR_PAPER_SID { get; set; }
        public virtual String CBT_TR_ASSESSMENT_SID { get; set; }
        public virtual String CBT_TR_TESTING_SID { get; set; }
        public virtual String CBT_TR_EXAM_SID { get; set; }

    }
}
