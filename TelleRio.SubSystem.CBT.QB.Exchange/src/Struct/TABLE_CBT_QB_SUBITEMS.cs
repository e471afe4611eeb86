/*
 * Names the columns of the CBT_QB_SUBITEMS table and, through GetFields, describes their types for
 * the CBT.DAL.Util helpers. ITEM_SID and DIV_VAL also have FIELD_ aliases with the same values.
 * SEQ and ITEM_VIEW_SEQ are typed as integers and all other columns as strings.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_SUBITEMS的字段表
	/// </summary>
	public class TABLE_CBT_QB_SUBITEMS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_ITEM_SID = "ITEM_SID";
		/// <summary>
		/// Same string as FIELD_NAME_ITEM_SID; both spellings name one column.
		/// </summary>
		public const string FIELD_ITEM_SID = FIELD_NAME_ITEM_SID;
		public const string FIELD_NAME_FAMILY_CODE = "FAMILY_CODE";
		public const string FIELD_NAME_SEQ = "SEQ";
		public const string FIELD_NAME_BODY = "BODY";
		public const string FIELD_NAME_PLAIN_TEXT = "PLAIN_TEXT";
		public const string FIELD_NAME_ITEM_VIEW_SEQ = "ITEM_VIEW_SEQ";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			// Eight descriptors in the same order as the constants. BODY and PLAIN_TEXT are both
			// plain string fields.
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_ITEM_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_FAMILY_CODE),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_SEQ),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_BODY),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PLAIN_TEXT),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_ITEM_VIEW_SEQ),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
