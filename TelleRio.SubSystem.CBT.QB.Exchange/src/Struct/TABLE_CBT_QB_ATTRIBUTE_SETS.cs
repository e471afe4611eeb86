using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_ATTRIBUTE_SETS的字段表
	/// </summary>
	public class TABLE_CBT_QB_ATTRIBUTE_SETS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_NAME = "NAME";
		public const string FIELD_NAME_APPLY_SCOPE = "APPLY_SCOPE";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_NAME),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_APPLY_SCOPE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
