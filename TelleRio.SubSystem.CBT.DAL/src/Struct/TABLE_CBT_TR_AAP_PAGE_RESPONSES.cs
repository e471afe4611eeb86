/*
 * Names the columns of the page-response table. GetFields describes each column as a typed
 * DataField: DURATION is a single-precision number, SUBMIT_TIME is a date-time, and the other five
 * columns are strings.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 报考试卷页面作答表结构定义
    /// </summary>
    public class TABLE_CBT_TR_AAP_PAGE_RESPONSES
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER";
        public const string FIELD_NAME_PAGE = "PAGE";
        public const string FIELD_NAME_DURATION = "DURATION";
        public const string FIELD_NAME_SUBMIT_TIME = "SUBMIT_TIME";
        public const string FIELD_NAME_SUBMIT_REASON = "SUBMIT_REASON";
        public const string FIELD_NAME_HASHCODE = "HASHCODE";

        /// <summary>
        /// Builds a new array on every call, in the same order as the constants, so callers never
        /// share one instance.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT_PAPER),
                DataField.MakeStringField(FIELD_NAME_PAGE),
                DataField.MakeSingleField(FIELD_NAME_DURATION),
                DataField.MakeDateTimeField(FIELD_NAME_SUBMIT_TIME),
                DataField.MakeStringField(FIELD_NAME_SUBMIT_REASON),
                DataField.MakeStringField(FIELD_NAME_HASHCODE)
            };
        }
    }
}
