/*
 * Names the columns of the sub-item family table and returns them as typed field descriptors for
 * the generic helpers. All four columns are strings.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 数据表定義
    /// </summary>
    public class TABLE_CBT_QB_SUBITEM_FAMILYS
    {
        /// <summary>
        /// CODE 字段名
        /// </summary>
        public const string FIELD_NAME_CODE = "CODE";
        /// <summary>
        /// NAME 字段名
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";
        /// <summary>
        /// TEMPLATE_SHELL 字段名
        /// </summary>
        public const string FIELD_NAME_TEMPLATE_SHELL = "TEMPLATE_SHELL";
        /// <summary>
        /// DIV_VAL 字段名
        /// </summary>
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// Alias of FIELD_NAME_DIV_VAL with the same constant value. TABLE_NAME gives the table
        /// name to code that needs it.
        /// </summary>
        public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
        public const string TABLE_NAME = "CBT_QB_SUBITEM_FAMILYS";
        /// <summary>
        /// 字段对象集合
        /// </summary>
        /// <returns>字段对象集合</returns>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on each call, so callers may keep or change it without
            // affecting later calls.
            return new DataField[]
            {
				DataField.MakeStringField(FIELD_NAME_CODE),
				DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_TEMPLATE_SHELL),
				DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };
        }
    }
}
