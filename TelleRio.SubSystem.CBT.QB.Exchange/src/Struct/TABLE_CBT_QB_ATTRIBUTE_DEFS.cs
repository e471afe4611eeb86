using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 数据表定義
    /// </summary>
    public class TABLE_CBT_QB_ATTRIBUTE_DEFS
    {
        /// <summary>
        /// SID 字段名
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        /// <summary>
        /// NAME 字段名
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";
        /// <summary>
        /// DEF_XML 字段名
        /// </summary>
        public const string FIELD_NAME_DEF_XML = "DEF_XML";
        /// <summary>
        /// TYPE 字段名
        /// </summary>
        public const string FIELD_NAME_TYPE = "TYPE";
        /// <summary>
        /// APPLY_SCOPE 字段名
        /// </summary>
        public const string FIELD_NAME_APPLY_SCOPE = "APPLY_SCOPE";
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
            // This list is the field set the DAOs pass to import. TYPE and APPLY_SCOPE are read as
            // integers and the rest as strings. A column added to the table but not listed here is
            // left out of that import.
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_DEF_XML),
                DataField.MakeIntegerField(FIELD_NAME_TYPE),
                DataField.MakeIntegerField(FIELD_NAME_APPLY_SCOPE),
                DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };
        }
    }
}
