/*
 * Names six columns as constants and lists them in GetFields, every one as a string field, in
 * declaration order.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 评分线数据结构
    /// </summary>
    public class TABLE_CBT_QB_ITEM_MARKS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_ITEM_SID = "ITEM_SID";
        public const string FIELD_NAME_SUBITEM_SID = "SUBITEM_SID";
        public const string FIELD_NAME_INTERACTION_SID = "INTERACTION_SID";
        public const string FIELD_NAME_MARK_XML = "MARK_XML";
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";

        /// <summary>
        /// Returns a new array on each call. The SID, ITEM_SID, SUBITEM_SID and INTERACTION_SID
        /// keys and MARK_XML are all string fields, as is DIV_VAL.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            DataField[] fileds = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_ITEM_SID),
                DataField.MakeStringField(FIELD_NAME_SUBITEM_SID),
                DataField.MakeStringField(FIELD_NAME_INTERACTION_SID),
                DataField.MakeStringField(FIELD_NAME_MARK_XML),
                DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };

            return fileds;
        }
    }
}
