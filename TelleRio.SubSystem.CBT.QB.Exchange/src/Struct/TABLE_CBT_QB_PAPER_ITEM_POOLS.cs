using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_PAPER_ITEM_POOLS的字段表
	/// </summary>
	public class TABLE_CBT_QB_PAPER_ITEM_POOLS
	{
		public const string TABLE_NAME = "CBT_QB_PAPE_ITEM_POOLS";
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_SID = FIELD_NAME_SID;
		public const string FIELD_NAME_PAPER_SID = "PAPER_SID";
		public const string FIELD_PAPER_SID = FIELD_NAME_PAPER_SID;
		public const string FIELD_NAME_NAME = "NAME";
		public const string FIELD_NAME = FIELD_NAME_NAME;
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PAPER_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_NAME),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
