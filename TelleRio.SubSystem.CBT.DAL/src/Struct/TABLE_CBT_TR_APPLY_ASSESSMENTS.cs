/*
 * Names the columns of the apply-assessment table, which records an applied assessment together
 * with its answering progress. GetFields pairs each of these names with a typed DataField.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 报考测试评估表结构定义（含作答进度与过程）
    /// </summary>
    public class TABLE_CBT_TR_APPLY_ASSESSMENTS
    {
        /// <summary>
        /// Each constant is the column name exactly as written in the table. GetFields builds its
        /// fields from these same constants, so renaming a column only requires changing its
        /// constant.
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_OWNER = "OWNER";
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        public const string FIELD_NAME_TIMING_MAX_DURATION = "TIMING_MAX_DURATION";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_PROGRESS_STATE = "PROGRESS_STATE";
        public const string FIELD_NAME_BEGIN_TIME = "BEGIN_TIME";
        public const string FIELD_NAME_END_TIME = "END_TIME";
        public const string FIELD_NAME_LAST_SUBMIT_TIME = "LAST_SUBMIT_TIME";
        public const string FIELD_NAME_TIMING_DURATION_SUM = "TIMING_DURATION_SUM";
        public const string FIELD_NAME_CURRENT_PAPER = "CURRENT_PAPER";
        public const string FIELD_NAME_CURRENT_APPLY_ASSESSMENT_PAPER = "CURRENT_APPLY_ASSESSMENT_PAPER";
        public const string FIELD_NAME_CURRENT_SECTION = "CURRENT_SECTION";
        public const string FIELD_NAME_CURRENT_PAGE = "CURRENT_PAGE";

        /// <summary>
        /// Returns all 16 columns in a new array on each call. USING_STATE and PROGRESS_STATE are
        /// integers. TIMING_MAX_DURATION and TIMING_DURATION_SUM are single-precision numbers.
        /// CREATE_TIME, BEGIN_TIME, END_TIME and LAST_SUBMIT_TIME are date-times. All the rest are
        /// strings, including the four CURRENT_* columns.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_OWNER),
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                DataField.MakeIntegerField(FIELD_NAME_USING_STATE),
                DataField.MakeSingleField(FIELD_NAME_TIMING_MAX_DURATION),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeIntegerField(FIELD_NAME_PROGRESS_STATE),
                DataField.MakeDateTimeField(FIELD_NAME_BEGIN_TIME),
                DataField.MakeDateTimeField(FIELD_NAME_END_TIME),
                DataField.MakeDateTimeField(FIELD_NAME_LAST_SUBMIT_TIME),
                DataField.MakeSingleField(FIELD_NAME_TIMING_DURATION_SUM),
                DataField.MakeStringField(FIELD_NAME_CURRENT_PAPER),
                DataField.MakeStringField(FIELD_NAME_CURRENT_APPLY_ASSESSMENT_PAPER),
                DataField.MakeStringField(FIELD_NAME_CURRENT_SECTION),
                DataField.MakeStringField(FIELD_NAME_CURRENT_PAGE)
            };
        }
    }
}
