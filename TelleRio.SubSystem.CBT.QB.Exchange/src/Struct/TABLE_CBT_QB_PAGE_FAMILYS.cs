/*
 * Describes the CBT_QB_PAGE_FAMILYS table for data access code as compile-time string constants.
 * Each column name is declared once as a FIELD_NAME_ constant, and the shorter aliases further
 * down point back to those values. GetFields turns the same names into DataField definitions, all
 * of them string fields.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 表CBT_QB_PAGE_FAMILYS的结构定义
    /// </summary>
    public class TABLE_CBT_QB_PAGE_FAMILYS
    {

        /// <summary>
        /// 列名CODE
        /// </summary>
        public const string FIELD_NAME_CODE = "CODE";

        /// <summary>
        /// 列名NAME
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";

        /// <summary>
        /// 列名DESC
        /// </summary>
        public const string FIELD_NAME_DESC = "DESC";

        /// <summary>
        /// 列名TEMPLATE
        /// </summary>
        public const string FIELD_NAME_TEMPLATE = "TEMPLATE";

        /// <summary>
        /// 列名DIV_VAL
        /// </summary>
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// Each alias equals its FIELD_NAME_ constant, so CODE and FIELD_NAME_CODE both yield
        /// "CODE"; renaming a column only needs the FIELD_NAME_ value changed.
        /// </summary>
        public const string CODE = FIELD_NAME_CODE;
        public const string DESC = FIELD_NAME_DESC;
        public const string DIV_VAL = FIELD_NAME_DIV_VAL;
        /// <summary>
        /// FIELD_DIV_VAL is a third name for the same "DIV_VAL" text as DIV_VAL and
        /// FIELD_NAME_DIV_VAL.
        /// </summary>
        public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
        public const string NAME = FIELD_NAME_NAME;
        /// <summary>
        /// TABLE_NAME is the one constant naming the table itself rather than a column.
        /// </summary>
        public const string TABLE_NAME = "CBT_QB_PAGE_FAMILYS";
        public const string TEMPLATE = FIELD_NAME_TEMPLATE;

        /// <summary>
        /// 得到所有的列定义集合
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on every call, in declaration order: CODE, NAME, DESC,
            // TEMPLATE, DIV_VAL.
            return new[]
            {
                DataField.MakeStringField(FIELD_NAME_CODE),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_DESC),
                DataField.MakeStringField(FIELD_NAME_TEMPLATE),
                DataField.MakeStringField(FIELD_NAME_DIV_VAL),
            };
        }
    }
}
