/*
 * Names the columns of the file-operation interaction table and lists them as typed DataField
 * entries in GetFields. Each FIELD_NAME_ constant has a FIELD_ twin assigned from it, so both
 * spellings give the same string and either may be used in SQL.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_FILEOPER_INTERACTIONS的字段表
	/// </summary>
	public class TABLE_CBT_QB_FILEOPER_INTERACTIONS
	{
		/// <summary>
		/// Code that builds SQL from TABLE_NAME uses this exact string as the table name.
		/// </summary>
		public const string TABLE_NAME = "CBT_QB_FLOT_ITRCS";
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_SID = FIELD_NAME_SID;
		public const string FIELD_NAME_FILE_PACKAGE_DATA = "FILE_PACKAGE_DATA";
		public const string FIELD_FILE_PACKAGE_DATA = FIELD_NAME_FILE_PACKAGE_DATA;
		public const string FIELD_NAME_SETTING_XML = "SETTING_XML";
		public const string FIELD_SETTING_XML = FIELD_NAME_SETTING_XML;
		public const string FIELD_NAME_FILE_OPERATIONS_TYPE_VALUE = "FILE_OPERATIONS_TYPE_VALUE";
		public const string FIELD_FILE_OPERATIONS_TYPE_VALUE = FIELD_NAME_FILE_OPERATIONS_TYPE_VALUE;
		public const string FIELD_NAME_CODE = "CODE";
		public const string FIELD_CODE = FIELD_NAME_CODE;
		public const string FIELD_NAME_PACKAGE_RESOURCE_SID = "PACKAGE_RESOURCE_SID";
		public const string FIELD_PACKAGE_RESOURCE_SID = FIELD_NAME_PACKAGE_RESOURCE_SID;
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			// FILE_PACKAGE_DATA is declared binary and FILE_OPERATIONS_TYPE_VALUE integer. The
			// remaining five are strings, the same types the matching entity reads them as.
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeBinaryField(FIELD_NAME_FILE_PACKAGE_DATA),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SETTING_XML),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_FILE_OPERATIONS_TYPE_VALUE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_CODE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PACKAGE_RESOURCE_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
