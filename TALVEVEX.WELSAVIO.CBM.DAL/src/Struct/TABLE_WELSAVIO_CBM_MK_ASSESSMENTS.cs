/*
 * Holds the column name constants for the assessments table. GetFields turns them into DataField
 * descriptors that give each column its data type. This is the same shape of list that the
 * testings DAO passes to its import helpers for its own table, to choose which source columns get
 * copied.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    /// <summary>
    /// 考核场地/批次表
    /// </summary>
    public partial class TABLE_WELSAVIO_CBM_MK_ASSESSMENTS {
        /// <summary>
        /// 记录唯一标识，字符型
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        /// <summary>
        /// 所属考试场次，字符型
        /// </summary>
        public const string FIELD_NAME_MK_TESTING = "MK_TESTING";
        /// <summary>
        /// 名称，字符型
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";
        /// <summary>
        /// 编码，字符型
        /// </summary>
        public const string FIELD_NAME_CODE = "CODE";
        /// <summary>
        /// 手动评卷数据存在状态，布尔型
        /// </summary>
        public const string FIELD_NAME_MANUAL_EXIST_STATE = "MANUAL_EXIST_STATE";
        /// <summary>
        /// 对应的场地/批次标识，字符型
        /// </summary>
        public const string FIELD_NAME_TR_ASSESSMENT_SID = "TR_ASSESSMENT_SID";
        /// <summary>
        /// 所有的字段构成的数组
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            // Builds a new array on each call, in the order the constants are declared.
            // MANUAL_EXIST_STATE is the only boolean field. A new column constant stays out of
            // this list until it is added here.
            return new DataField[]{
                    DataField.MakeStringField(FIELD_NAME_SID),
                    DataField.MakeStringField(FIELD_NAME_MK_TESTING),
                    DataField.MakeStringField(FIELD_NAME_NAME),
                    DataField.MakeStringField(FIELD_NAME_CODE),
                    DataField.MakeBooleanField(FIELD_NAME_MANUAL_EXIST_STATE),
                    DataField.MakeStringField(FIELD_NAME_TR_ASSESSMENT_SID)
                };
        }
    }
}
