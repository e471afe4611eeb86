/*
 * Names the columns of the paper table. It offers two field sets: every column through GetFields,
 * or every column except the binary DATA_CONTENT. The smaller set lets readers skip loading the
 * paper's data when they only need its descriptive columns.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 试卷表结构定义
    /// </summary>
    public class TABLE_CBT_TR_PAPERS
    {
        public const string FIELD_NAME_PAPER_SID = "PAPER_SID";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_CODE = "CODE";
        public const string FIELD_NAME_ATTR_VALS = "ATTR_VALS";
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        public const string FIELD_NAME_EFFECTIVE_BEGIN_TIME = "EFFECTIVE_BEGIN_TIME";
        public const string FIELD_NAME_EFFECTIVE_END_TIME = "EFFECTIVE_END_TIME";
        public const string FIELD_NAME_DATA_NAME = "DATA_NAME";
        public const string FIELD_NAME_DATA_CONTENT_USING_STATE = "DATA_CONTENT_USING_STATE";
        /// <summary>
        /// DATA_CONTENT is the only binary column in this table and the only one that
        /// GetFieldsWithoutDataContent drops.
        /// </summary>
        public const string FIELD_NAME_DATA_CONTENT = "DATA_CONTENT";

        /// <summary>
        /// 不含试卷数据内容（DATA_CONTENT）的字段列表。
        /// </summary>
        public static IDataFieldCollection GetFieldsWithoutDataContent()
        {
            // Filters GetFields by name and keeps the original order. The full set has 12 fields,
            // so the result has 11. Because the match is on the name, renaming the constant still
            // drops the right column.
            return new DataFieldList(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(GetFields(), f => f.Name != FIELD_NAME_DATA_CONTENT)));
        }

        /// <summary>
        /// USING_STATE and DATA_CONTENT_USING_STATE are integers. CREATE_TIME and the two EFFECTIVE
        /// times are date-times. DATA_CONTENT is binary. The other seven columns are strings.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_PAPER_SID),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_CODE),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS),
                DataField.MakeIntegerField(FIELD_NAME_USING_STATE),
                DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_BEGIN_TIME),
                DataField.MakeDateTimeField(FIELD_NAME_EFFECTIVE_END_TIME),
                DataField.MakeStringField(FIELD_NAME_DATA_NAME),
                DataField.MakeIntegerField(FIELD_NAME_DATA_CONTENT_USING_STATE),
                DataField.MakeBinaryField(FIELD_NAME_DATA_CONTENT)
            };
        }
    }
}
