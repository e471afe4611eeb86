/*
 * Names the columns of the CBT_QB_TEXTENTRY_INTERACTIONS table and, through GetFields, gives each
 * one a DataField type. EXPECTED_LENGTH, EXPECTED_ROWS, EXPECTED_COLS and ENTRY_TYPE are integers,
 * IS_MULTI_ROW is the only boolean, and SID, EDIT_MASK and DIV_VAL are strings.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_TEXTENTRY_INTERACTIONS的字段表
	/// </summary>
	public class TABLE_CBT_QB_TEXTENTRY_INTERACTIONS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_EXPECTED_LENGTH = "EXPECTED_LENGTH";
		public const string FIELD_NAME_EDIT_MASK = "EDIT_MASK";
		public const string FIELD_NAME_EXPECTED_ROWS = "EXPECTED_ROWS";
		public const string FIELD_NAME_EXPECTED_COLS = "EXPECTED_COLS";
		public const string FIELD_NAME_IS_MULTI_ROW = "IS_MULTI_ROW";
		public const string FIELD_NAME_ENTRY_TYPE = "ENTRY_TYPE";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			// The descriptors follow the constants one to one, so adding a column means adding
			// both a constant and an entry here.
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_EXPECTED_LENGTH),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_EDIT_MASK),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_EXPECTED_ROWS),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_EXPECTED_COLS),
				CBT.DAL.Util.DataField.MakeBooleanField(FIELD_NAME_IS_MULTI_ROW),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_ENTRY_TYPE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
