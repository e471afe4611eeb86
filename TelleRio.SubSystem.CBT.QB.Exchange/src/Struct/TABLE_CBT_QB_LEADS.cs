using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_LEADS的字段表
	/// </summary>
	public class TABLE_CBT_QB_LEADS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_BODY = "BODY";
		public const string FIELD_NAME_SEQ = "SEQ";
		public const string FIELD_NAME_PAPER_SID = "PAPER_SID";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_BODY),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_SEQ),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PAPER_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
