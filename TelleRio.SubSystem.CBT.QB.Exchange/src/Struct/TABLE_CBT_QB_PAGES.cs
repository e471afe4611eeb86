using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 数据表定義
    /// </summary>
    public class TABLE_CBT_QB_PAGES
    {
		/// <summary>
		/// SID 字段名
		/// </summary>
		public const string FIELD_NAME_SID = "SID";
		/// <summary>
		/// FAMILY_CODE 字段名
		/// </summary>
		public const string FIELD_NAME_FAMILY_CODE = "FAMILY_CODE";
		/// <summary>
		/// SETTING_XML 字段名
		/// </summary>
		public const string FIELD_NAME_SETTING_XML = "SETTING_XML";
		/// <summary>
		/// ZONE_COUNT 字段名
		/// </summary>
		public const string FIELD_NAME_ZONE_COUNT = "ZONE_COUNT";
		/// <summary>
		/// SEQ 字段名
		/// </summary>
		public const string FIELD_NAME_SEQ = "SEQ";
		/// <summary>
		/// PAPER_SID 字段名
		/// </summary>
		public const string FIELD_NAME_PAPER_SID = "PAPER_SID";
		/// <summary>
		/// SECTION_SID 字段名
		/// </summary>
		public const string FIELD_NAME_SECTION_SID = "SECTION_SID";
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
            // This list is the field set handed to import. ZONE_COUNT and SEQ are read as integers
            // and the rest as strings.
            return new DataField[]
            {
				DataField.MakeStringField(FIELD_NAME_SID),
				DataField.MakeStringField(FIELD_NAME_FAMILY_CODE),
				DataField.MakeStringField(FIELD_NAME_SETTING_XML),
				DataField.MakeIntegerField(FIELD_NAME_ZONE_COUNT),
				DataField.MakeIntegerField(FIELD_NAME_SEQ),
				DataField.MakeStringField(FIELD_NAME_PAPER_SID),
				DataField.MakeStringField(FIELD_NAME_SECTION_SID),
				DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };
        }
    }
}
