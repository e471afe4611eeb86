/*
 * Names the columns of a view over candidate unit result entries. Each entry is one answer tied to
 * a unit result and located by item, subitem and interaction. Alongside the entry's own answer
 * content, display, parameters and statistics, it carries the candidate paper result, province
 * code, assessment and testing columns.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    /// <summary>
    /// Field names and a field list only; the class has no instance members.
    /// </summary>
    public class VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES
    {
        /// <summary>
        /// 系统编号
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 考生单元结果
        /// </summary>
        public const string FIELD_NAME_CANDIDATE_UNIT_RESULT = "CANDIDATE_UNIT_RESULT";

        /// <summary>
        /// 作答呈现
        /// </summary>
        public const string FIELD_NAME_PAGE_RESPONSE = "PAGE_RESPONSE";

        /// <summary>
        /// 作答所属题目
        /// </summary>
        public const string FIELD_NAME_ITEM = "ITEM";

        /// <summary>
        /// 作答所属子题
        /// </summary>
        public const string FIELD_NAME_SUBITEM = "SUBITEM";

        /// <summary>
        /// 作答所属小题
        /// </summary>
        public const string FIELD_NAME_INTERACTION = "INTERACTION";

        /// <summary>
        /// 作答内容
        /// </summary>
        public const string FIELD_NAME_ANSWER_CONTENT = "ANSWER_CONTENT";

        /// <summary>
        /// 作答显示
        /// </summary>
        public const string FIELD_NAME_ANSWER_DISPLAY = "ANSWER_DISPLAY";

        /// <summary>
        /// 作答参数
        /// </summary>
        public const string FIELD_NAME_ANSWER_PARAMETERS = "ANSWER_PARAMETERS";

        /// <summary>
        /// 作答统计
        /// </summary>
        public const string FIELD_NAME_ANSWER_STATS = "ANSWER_STATS";

        /// <summary>
        /// 考生试卷结果
        /// </summary>
        public const string FIELD_NAME_CANDIDATE_PAPER_RESULT = "CANDIDATE_PAPER_RESULT";

        /// <summary>
        /// 省份代码
        /// </summary>
        public const string FIELD_NAME_PROVINCE_CODE = "PROVINCE_CODE";

        /// <summary>
        /// 关联考试场次
        /// </summary>
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT";

        /// <summary>
        /// 授课课表
        /// </summary>
        public const string FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// Returns the fourteen columns in declaration order, all as string fields, including the
        /// answer parameters and statistics.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            // Builds a new array on each call, so callers never share one list.
            var fields = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_CANDIDATE_UNIT_RESULT),
                DataField.MakeStringField(FIELD_NAME_PAGE_RESPONSE),
                DataField.MakeStringField(FIELD_NAME_ITEM),
                DataField.MakeStringField(FIELD_NAME_SUBITEM),
                DataField.MakeStringField(FIELD_NAME_INTERACTION),
                DataField.MakeStringField(FIELD_NAME_ANSWER_CONTENT),
                DataField.MakeStringField(FIELD_NAME_ANSWER_DISPLAY),
                DataField.MakeStringField(FIELD_NAME_ANSWER_PARAMETERS),
                DataField.MakeStringField(FIELD_NAME_ANSWER_STATS),
                DataField.MakeStringField(FIELD_NAME_CANDIDATE_PAPER_RESULT),
                DataField.MakeStringField(FIELD_NAME_PROVINCE_CODE),
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                DataField.MakeStringField(FIELD_NAME_TESTING)
            };
            return fields;
        }
    }
}
