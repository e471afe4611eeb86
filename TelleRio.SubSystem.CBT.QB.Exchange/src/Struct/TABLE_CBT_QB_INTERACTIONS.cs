/*
 * Names the columns of the CBT_QB_INTERACTIONS table and lists them with their kinds for the
 * generic DAO helpers. The FIELD_ constants are aliases of the FIELD_NAME_ ones, and TABLE_NAME
 * holds the table name, so code that uses either spelling gets identical strings.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 数据表定義
    /// </summary>
    public class TABLE_CBT_QB_INTERACTIONS
    {
        /// <summary>
        /// SID 字段名
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        /// <summary>
        /// SEQ 字段名
        /// </summary>
        public const string FIELD_NAME_SEQ = "SEQ";
        /// <summary>
        /// SUBITEM_SID 字段名
        /// </summary>
        public const string FIELD_NAME_SUBITEM_SID = "SUBITEM_SID";
        /// <summary>
        /// DIV_VAL 字段名
        /// </summary>
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// These aliases are compile-time constants equal to the FIELD_NAME_ values, so changing a
        /// FIELD_NAME_ value changes its alias as well.
        /// </summary>
        public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
        public const string FIELD_SID = FIELD_NAME_SID;
        public const string FIELD_SUBITEM_SID = FIELD_NAME_SUBITEM_SID;
        public const string TABLE_NAME = "CBT_QB_INTERACTIONS";
        /// <summary>
        /// 字段对象集合
        /// </summary>
        /// <returns>字段对象集合</returns>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on every call, in the column order SID, SEQ, SUBITEM_SID,
            // DIV_VAL. SEQ is the only integer field.
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeIntegerField(FIELD_NAME_SEQ),
                DataField.MakeStringField(FIELD_NAME_SUBITEM_SID),
                DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };
        }
    }
}
