/*
 * Names the columns of the marking items table, where each row places an item in a unit with its
 * section, partition and item-type labels and their sequence values. GetFields describes the
 * columns in the typed form that the DAO import helpers take. The DataSet DAO filters this table
 * on UNIT and returns SID, so these two constants link items to the unit lookup.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    /// <summary>
    /// WELSAVIO
    /// --CBM
    /// ----MK
    /// ----- ITEMS
    /// 主观测试----题目
    /// </summary>
    public partial class TABLE_WELSAVIO_CBM_MK_ITEMS
    {       
        #region FIELD_NAME

        /// <summary>
        /// Item key. These values are what the DataSet DAO returns as marking item ids, and item
        /// standards refer to them through their MARKING_ITEM column.
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 单元
        /// </summary>
        public const string FIELD_NAME_UNIT = "UNIT";

        /// <summary>
        /// 序号
        /// </summary>
        public const string FIELD_NAME_SEQ = "SEQ";

        /// <summary>
        /// 题目
        /// </summary>
        public const string FIELD_NAME_ITEM = "ITEM";

        /// <summary>
        /// 题目名称
        /// </summary>
        public const string FIELD_NAME_ITEM_NAME = "ITEM_NAME";

        /// <summary>
        /// 题目所在分卷题型
        /// </summary>
        public const string FIELD_NAME_SECTION_STRUCT = "SECTION_STRUCT";

        /// <summary>
        /// 分卷题型名称
        /// </summary>
        public const string FIELD_NAME_SECTION_STRUCT_NAME = "SECTION_STRUCT_NAME";

        /// <summary>
        /// 分卷题型序号
        /// </summary>
        public const string FIELD_NAME_SECTION_STRUCT_SEQ = "SECTION_STRUCT_SEQ";

        /// <summary>
        /// 题目所在分卷题型分区
        /// </summary>
        public const string FIELD_NAME_SECTION_STRUCT_PARTITION = "SECTION_STRUCT_PARTITION";

        /// <summary>
        /// 分卷题型分区名称
        /// </summary>
        public const string FIELD_NAME_SECTION_STRUCT_PARTITION_NAME = "SECTION_STRUCT_PARTITION_NAME";

        /// <summary>
        /// 分卷题型分区序号
        /// </summary>
        public const string FIELD_NAME_SECTION_STRUCT_PARTITION_SEQ = "SECTION_STRUCT_PARTITION_SEQ";

        /// <summary>
        /// 题目类型
        /// </summary>
        public const string FIELD_NAME_ITEM_STRUCT = "ITEM_STRUCT";

        /// <summary>
        /// 题目类型名称
        /// </summary>
        public const string FIELD_NAME_ITEM_STRUCT_NAME = "ITEM_STRUCT_NAME";

        /// <summary>
        /// 题目类型序号
        /// </summary>
        public const string FIELD_NAME_ITEM_STRUCT_SEQ = "ITEM_STRUCT_SEQ";

        #endregion FIELD_NAME

        #region Fields

        /// <summary>
        /// Returns all fourteen columns, each declared as a string field, including SEQ and the
        /// three other sequence columns. Sequence values are therefore described as text here,
        /// unlike CANDIDATE_UNIT_SEQ in the unit results table.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            // Builds a new array on each call; the order follows the constant declarations above.
            IList<DataField> fields = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_UNIT),
                DataField.MakeStringField(FIELD_NAME_SEQ),
                DataField.MakeStringField(FIELD_NAME_ITEM),
                DataField.MakeStringField(FIELD_NAME_ITEM_NAME),
                DataField.MakeStringField(FIELD_NAME_SECTION_STRUCT),
                DataField.MakeStringField(FIELD_NAME_SECTION_STRUCT_NAME),
                DataField.MakeStringField(FIELD_NAME_SECTION_STRUCT_SEQ),
                DataField.MakeStringField(FIELD_NAME_SECTION_STRUCT_PARTITION),
                DataField.MakeStringField(FIELD_NAME_SECTION_STRUCT_PARTITION_NAME),
                DataField.MakeStringField(FIELD_NAME_SECTION_STRUCT_PARTITION_SEQ),
                DataField.MakeStringField(FIELD_NAME_ITEM_STRUCT),
                DataField.MakeStringField(FIELD_NAME_ITEM_STRUCT_NAME),
                DataField.MakeStringField(FIELD_NAME_ITEM_STRUCT_SEQ)
            };
            return fields;
        }
        #endregion Fields
    }
}
