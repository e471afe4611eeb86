using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_DOCEDIT_INTERACTIONS的字段表
	/// </summary>
	public class TABLE_CBT_QB_DOCEDIT_INTERACTIONS
	{
		public const string TABLE_NAME = "CBT_QB_DOCEDIT_INTERACTIONS";
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_SID = FIELD_NAME_SID;
		public const string FIELD_NAME_SETTING_XML = "SETTING_XML";
		public const string FIELD_NAME_DOC_TYPE = "DOC_TYPE";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SETTING_XML),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_DOC_TYPE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
