using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_GAPMATCH_INTERACTIONS的字段表
	/// </summary>
	public class TABLE_CBT_QB_GAPMATCH_INTERACTIONS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_PROMPT = "PROMPT";
		public const string FIELD_NAME_BLOCK_QUOTE = "BLOCK_QUOTE";
		public const string FIELD_NAME_GAP_TEXT_XML = "GAP_TEXT_XML";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PROMPT),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_BLOCK_QUOTE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_GAP_TEXT_XML),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
