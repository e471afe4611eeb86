using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 数据表定義
    /// </summary>
    public class TABLE_CBT_QB_ASRS
    {
        /// <summary>
        /// DEF_SID 字段名
        /// </summary>
        public const string FIELD_NAME_DEF_SID = "DEF_SID";
        /// <summary>
        /// SET_SID 字段名
        /// </summary>
        public const string FIELD_NAME_SET_SID = "SET_SID";
        /// <summary>
        /// SEQ 字段名
        /// </summary>
        public const string FIELD_NAME_SEQ = "SEQ";
        /// <summary>
        /// APPLY_TYPE 字段名
        /// </summary>
        public const string FIELD_NAME_APPLY_TYPE = "APPLY_TYPE";
        /// <summary>
        /// DIV_VAL 字段名
        /// </summary>
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// 字段对象集合
        /// </summary>
        /// <returns>字段对象集合</returns>
        public static IEnumerable<DataField> GetFields()
        {
            // This table has no SID column. Each row pairs a DEF_SID with a SET_SID, and SEQ and
            // APPLY_TYPE are integers.
            return new DataField[]
            {
				DataField.MakeStringField(FIELD_NAME_DEF_SID),
				DataField.MakeStringField(FIELD_NAME_SET_SID),
				DataField.MakeIntegerField(FIELD_NAME_SEQ),
                DataField.MakeIntegerField(FIELD_NAME_APPLY_TYPE),
				DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };
        }
    }
}
