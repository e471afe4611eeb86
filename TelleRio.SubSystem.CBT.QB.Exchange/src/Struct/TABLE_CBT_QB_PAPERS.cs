/*
 * Describes the columns of the papers table as name constants and as a typed field list that the
 * import helpers of the data access objects use. GetFields pairs each column name with its data
 * kind: string for the SID, name, setting XML and DIV_VAL columns, and integer for the page and
 * section counts.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 自建数据库-试卷表格
    /// </summary>
    public class TABLE_CBT_QB_PAPERS
    {
        #region 字段名定义
        /// <summary>
        /// 字段名-试卷SID
        /// </summary>		
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 字段名-名称
        /// </summary>		
        public const string FIELD_NAME_NAME = "NAME";

        /// <summary>
        /// 字段名-页数
        /// </summary>		
        public const string FIELD_NAME_PAGE_COUNT = "PAGE_COUNT";

        /// <summary>
        /// 字段名-节数
        /// </summary>		
        public const string FIELD_NAME_SECTION_COUNT = "SECTION_COUNT";

        /// <summary>
        /// 字段名-设置XML
        /// </summary>		
        public const string FIELD_NAME_SETTING_XML = "SETTING_XML";

        /// <summary>
        /// 字段名-业务划分值
        /// </summary>		
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// These aliases hold the same text as the FIELD_NAME_ constants, so code can use either
        /// name for these two columns.
        /// </summary>
        public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
        public const string FIELD_SID = FIELD_NAME_SID;
        /// <summary>
        /// The table name is declared here as well as in the database structure class, so the two
        /// must stay equal.
        /// </summary>
        public const string TABLE_NAME = "CBT_QB_PAPERS";
        #endregion

        #region 字段生成
        /// <summary>
        /// 获取字段
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            // The array order sets the order of the fields in the returned list; adding a column
            // to the table means adding an entry here too.
            DataField[] dataFields = {
                        DataField.MakeStringField(FIELD_NAME_SID)
                        ,DataField.MakeStringField(FIELD_NAME_NAME)
                        ,DataField.MakeIntegerField(FIELD_NAME_PAGE_COUNT)
                        ,DataField.MakeIntegerField(FIELD_NAME_SECTION_COUNT)
                        ,DataField.MakeStringField(FIELD_NAME_SETTING_XML)
                        ,DataField.MakeStringField(FIELD_NAME_DIV_VAL)                       
                    };

            // The array is returned as IEnumerable, and a new array is built on each call.
            return dataFields;
        }
        #endregion
    }
}
