using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_POOL_ITEM_REFERS的字段表
	/// </summary>
	public class TABLE_CBT_QB_POOL_ITEM_REFERS
	{
		public const string TABLE_NAME = "CBT_QB_POOL_ITEM_REFERS";
		public const string FIELD_NAME_POOL_SID = "POOL_SID";
		public const string FIELD_NAME_ITEM_SID = "ITEM_SID";
		public const string FIELD_ITEM_SID = FIELD_NAME_ITEM_SID;
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public const string FIELD_DIV_VAL = FIELD_NAME_DIV_VAL;
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_POOL_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_ITEM_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
