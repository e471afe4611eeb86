/*
 * Declares name constants for three marking entity classes, as partials alongside the entity
 * definitions. Each value is the column name spelled the same as its suffix. Callers can use these
 * strings as property or parameter names when they build queries or filters, without repeating the
 * literals.
 */
namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
    /// <summary>字段名常量(旧式 PROP_ 名)</summary>
    public partial class WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT
    {
        /// <summary>
        /// PROP_SID appears in all three classes with the same value. Each copy is reached through
        /// its own class name, so the copies never clash.
        /// </summary>
        public const string PROP_SID = "SID";
        public const string PROP_CANDIDATE = "CANDIDATE";
        public const string PROP_TESTING = "TESTING";
        public const string PROP_ASSESSMENT = "ASSESSMENT";
        public const string PROP_ASSESSMENT_CODE = "ASSESSMENT_CODE";
        public const string PROP_PROVINCE_CODE = "PROVINCE_CODE";
    }

    public partial class WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT
    {
        public const string PROP_SID = "SID";
        public const string PROP_CANDIDATE_PAPER_RESULT = "CANDIDATE_PAPER_RESULT";
        public const string PROP_UNIT = "UNIT";
        public const string PROP_CANDIDATE_UNIT_SEQ = "CANDIDATE_UNIT_SEQ";
        public const string PROP_SCORE = "SCORE";
        public const string PROP_DETAILS = "DETAILS";
        public const string PROP_PARAMETERS = "PARAMETERS";
        public const string PROP_XF_BUNDLE = "XF_BUNDLE";
        public const string PROP_ANSWER_STATE = "ANSWER_STATE";
        public const string PROP_ERROR_CODE = "ERROR_CODE";
        // 以下两项不是本表字段，是按成绩记录筛选时的参数名
        public const string PROP_TESTING = "TESTING";
        public const string PROP_ASSESSMENT = "ASSESSMENT";
    }

    public partial class WELSAVIO_CBM_MARKING_UNIT
    {
        public const string PROP_SID = "SID";
        public const string PROP_MARK_MODE = "MARK_MODE";
    }
}
