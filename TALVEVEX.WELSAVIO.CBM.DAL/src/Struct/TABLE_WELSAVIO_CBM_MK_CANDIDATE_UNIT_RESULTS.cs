/*
 * Names the columns of the candidate unit results table and describes them as typed DataField
 * entries. Each row ties a unit result to a candidate paper result through CANDIDATE_PAPER_RESULT
 * and to a unit through UNIT, and carries a score.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    public class TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS
    {
        /// <summary>
        /// 系统编号
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 考生试卷结果
        /// </summary>
        public const string FIELD_NAME_CANDIDATE_PAPER_RESULT = "CANDIDATE_PAPER_RESULT";

        /// <summary>
        /// 单元
        /// </summary>
        public const string FIELD_NAME_UNIT = "UNIT";

        /// <summary>
        /// 候选序号
        /// </summary>
        public const string FIELD_NAME_CANDIDATE_UNIT_SEQ = "CANDIDATE_UNIT_SEQ";

        /// <summary>
        /// 分数
        /// </summary>
        public const string FIELD_NAME_SCORE = "SCORE";

        /// <summary>
        /// 补充
        /// </summary>
        public const string FIELD_NAME_DETAILS = "DETAILS";

        /// <summary>
        /// 参数
        /// </summary>
        public const string FIELD_NAME_PARAMETERS = "PARAMETERS";

        /// <summary>
        /// 流程礼包
        /// </summary>
        public const string FIELD_NAME_XF_BUNDLE = "XF_BUNDLE";

        /// <summary>
        /// 作答状态
        /// </summary>
        public const string FIELD_NAME_ANSWER_STATE = "ANSWER_STATE";

        /// <summary>
        /// 错误码
        /// </summary>
        public const string FIELD_NAME_ERROR_CODE = "ERROR_CODE";

        /// <summary>
        /// Returns ten fields in declaration order. SCORE is a single-precision field;
        /// CANDIDATE_UNIT_SEQ, XF_BUNDLE, ANSWER_STATE and ERROR_CODE are integers; the other five
        /// are strings.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on each call, so one caller's list is separate from another's.
            var fields = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_CANDIDATE_PAPER_RESULT),
                DataField.MakeStringField(FIELD_NAME_UNIT),
                DataField.MakeIntegerField(FIELD_NAME_CANDIDATE_UNIT_SEQ),
                DataField.MakeSingleField(FIELD_NAME_SCORE),
                DataField.MakeStringField(FIELD_NAME_DETAILS),
                DataField.MakeStringField(FIELD_NAME_PARAMETERS),
                DataField.MakeIntegerField(FIELD_NAME_XF_BUNDLE),
                DataField.MakeIntegerField(FIELD_NAME_ANSWER_STATE),
                DataField.MakeIntegerField(FIELD_NAME_ERROR_CODE)
            };
            return fields;
        }
    }
}
