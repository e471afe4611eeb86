/*
 * Gathers the table and view names of the CBT real-time database schema on SQLite as string
 * constants. The logical names in the constant identifiers map to shorter physical names, for
 * example TABLE_NAME_CBT_TR_SESSION_TRACES is "CBT_TR_SESS_TRACS", whereas SQL Server code uses
 * the full names. Because these are const fields, their values are copied into callers at compile
 * time. Renaming a physical table means rebuilding every assembly that uses the constant.
 */
namespace TelleRio.SubSystem.CBT.DAL.Struct.EntLib.NSQLite
{
    /// <summary>
    /// CBT实时库架构
    /// </summary>
    public class EntLibSQLiteCBTTRDatabase
    {
        #region 表

        /// <summary>
        /// Physical name of the settings table; the logical counterpart in TABLE_CBT_TR_SETTING
        /// describes its PARAM_NAME and PARAM_VALUE columns.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_SETTING = "CBT_TR_SETT";

        // 考试
        public const string TABLE_NAME_CBT_TR_CANDIDATES = "CBT_TR_CANDS";
        /// <summary>
        /// Identifier spelling PARTIONS is part of the public constant name and must be kept as is
        /// by callers.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_PARTIONS = "CBT_TR_CAND_PARTS";
        public const string TABLE_NAME_CBT_TR_CANDIDATE_PAPER_BINDINGS = "CBT_TR_CAND_PAPE_BINDS";
        public const string TABLE_NAME_CBT_TR_CANDIDATE_HOST_BINDINGS = "CBT_TR_CAND_HOST_BINDS";
        public const string TABLE_NAME_CBT_TR_CANDIDATE_ASSESSMENTS = "CBT_TR_CAND_ASSES";
        public const string TABLE_NAME_CBT_TR_EXAMS = "CBT_TR_EXAMS";
        public const string TABLE_NAME_CBT_TR_TESTINGS = "CBT_TR_TTS";
        public const string TABLE_NAME_CBT_TR_TESTING_VERSIONS = "CBT_TR_TT_VERSS";
        public const string TABLE_NAME_CBT_TR_ASSESSMENTS = "CBT_TR_ASSES";
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_PAPERS = "CBT_TR_ASSE_PAPES";
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_CATEGORYS = "CBT_TR_ASSE_CATES";
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_CATEGORY_PAPERS = "CBT_TR_ASSE_CATE_PAPES";
        public const string TABLE_NAME_CBT_TR_PAPERS = "CBT_TR_PAPES";

        /// <summary>
        /// Hosts, sessions and their traces and actions; session traces link to sessions through
        /// the SESSION column.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_HOSTS = "CBT_TR_HOSTS";
        public const string TABLE_NAME_CBT_TR_SESSIONS = "CBT_TR_SESSS";
        public const string TABLE_NAME_CBT_TR_SESSION_TRACES = "CBT_TR_SESS_TRACS";
        public const string TABLE_NAME_CBT_TR_SESSION_ACTIONS = "CBT_TR_SESS_ACTIS";

        // 考试派发处理
        public const string TABLE_NAME_CBT_TR_APPLY_ASSESSMENTS = "CBT_TR_APPL_ASSES";
        /// <summary>
        /// Dispatched paper tables; CANDIDATE_ITEMS rows refer to this table by SID through
        /// CANDIDATE_PAPER.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS = "CBT_TR_APPL_ASSE_PAPES";
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSES = "CBT_TR_AAP_PAGE_RESPS";
        /// <summary>
        /// Each TEMP constant is its base table name with "_TMP" appended, giving a separate
        /// physical table with a parallel name.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSES_TEMP = "CBT_TR_AAP_PAGE_RESPS_TMP";
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES = "CBT_TR_AAP_PAGE_RESP_ENTRS";
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP = "CBT_TR_AAP_PAGE_RESP_ENTRS_TMP";
        /// <summary>
        /// A third variant of the response entries table, named with the "_DECR" suffix.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_DECRYPTION = "CBT_TR_AAP_PAGE_RESP_ENTRS_DECR";
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_FLAG_ENTRIES = "CBT_TR_AAP_PAGE_FLAG_ENTRS";
        public const string TABLE_NAME_CBT_TR_AAP_PAGES = "CBT_TR_AAP_PAGES";
        public const string TABLE_NAME_CBT_TR_AAP_TIMING_BUNDLES = "CBT_TR_AAP_TIMI_BUNDS";
        /// <summary>
        /// Identifier spelling PARTIONS matches the candidate partition constant and is kept as is.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_PAPER_PARTIONS = "CBT_TR_ASSE_PAPER_PARTS";
        /// <summary>
        /// The MK group shares the CBT_TR_MK_ prefix and abbreviates CANDIDATE, RESULT and ENTRIES
        /// in its physical names.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_UNITS = "CBT_TR_MK_UNITS";
        public const string TABLE_NAME_CBT_TR_MK_ITEMS = "CBT_TR_MK_ITEMS";
        public const string TABLE_NAME_CBT_TR_MK_ITEM_STANDARDS = "CBT_TR_MK_ITEM_STANS";
        public const string TABLE_NAME_CBT_TR_MK_CANDIDATE_PAPER_RESULTS = "CBT_TR_MK_CAND_PAPER_RESUS";
        public const string TABLE_NAME_CBT_TR_MK_CANDIDATE_UNIT_RESULTS = "CBT_TR_MK_CAND_UNIT_RESUS";
        public const string TABLE_NAME_CBT_TR_MK_CANDIDATE_UNIT_RESULT_ENTRIES = "CBT_TR_MK_CAND_UNIT_RESU_ENTRS";
        public const string TABLE_NAME_CBT_TR_CANDIDATE_PAPERS = "CBT_TR_CAND_PAPES";
        public const string TABLE_NAME_CBT_TR_CANDIDATE_ITEMS = "CBT_TR_CAND_ITEMS";


        /// <summary>
        /// The only table name here kept unabbreviated apart from the CBT_TR_ prefix.
        /// </summary>
        public const string TABLE_NAME_CBT_TR_KEYVALUES = "CBT_TR_KEYVALUES";

        #endregion

        #region 视图

        /// <summary>
        /// View names take a "VIEW_" prefix and an "_FL" suffix on the abbreviated base name.
        /// </summary>
        public const string VIEW_NAME_CBT_TR_APPLY_ASSESSMENTS_FINAL = "VIEW_CBT_TR_APPL_ASSES_FL";
        public const string VIEW_NAME_CBT_TR_PAGE_RESPONSES_FINAL = "VIEW_CBT_TR_PAGE_RESPS_FL";
        public const string VIEW_NAME_CBT_TR_PAGE_RESPONSE_ENTRIES_FINAL = "VIEW_CBT_TR_PAGE_RESP_ENTS_FL";

        /// <summary>
        /// Standalone view, separate from the apply and response view group above.
        /// </summary>
        public const string VIEW_NAME_CBT_TR_CANDIDATE_STATE_FINAL = "VIEW_CBT_TR_CAND_STATE_FL";

        #endregion
    }
}
