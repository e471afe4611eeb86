/*
 * Names the columns of the assessment table. GetFields describes each column as a typed DataField,
 * and the result can drive reading and writing of assessment rows.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 测试评估表结构定义
    /// </summary>
    public class TABLE_CBT_TR_ASSESSMENTS
    {
        /// <summary>
        /// The key column here is ASSESSMENT_SID rather than SID as in the apply tables, so code
        /// that handles several tables must use each table's own constant.
        /// </summary>
        public const string FIELD_NAME_ASSESSMENT_SID = "ASSESSMENT_SID";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_CODE = "CODE";
        public const string FIELD_NAME_ATTR_VALS = "ATTR_VALS";
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        public const string FIELD_NAME_EFFECTIVE_BEGIN_TIME = "EFFECTIVE_BEGIN_TIME";
        public const string FIELD_NAME_EFFECTIVE_END_TIME = "EFFECTIVE_END_TIME";
        public const string FIELD_NAME_TIMING_MAX_DURATION = "TIMING_MAX_DURATION";
        public const string FIELD_NAME_SETTING_TIP_TIMING_REMAIN = "SETTING_TIP_TIMING_REMAIN";

        /// <summary>
        /// Returns the 11 columns in a new array on each call. USING_STATE is an integer.
        /// TIMING_MAX_DURATION and SETTING_TIP_TIMING_REMAIN are single-precision numbers.
        /// CREATE_TIME and the two EFFECTIVE times are date-times. NAME, CODE, ATTR_VALS, TESTING
        /// and the key are strings.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT_SID),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_CODE),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS),
                DataField.MakeIntegerField(FIELD_NAME_USING_STATE),
                DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_BEGIN_TIME),
                DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_END_TIME),
                DataField.MakeSingleField(FIELD_NAME_TIMING_MAX_DURATION),
                DataField.MakeSingleField(FIELD_NAME_SETTING_TIP_TIMING_REMAIN)
            };
        }
    }
}
