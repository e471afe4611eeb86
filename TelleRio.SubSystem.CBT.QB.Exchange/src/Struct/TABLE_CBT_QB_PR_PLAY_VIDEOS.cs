using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_PR_PLAY_VIDEOS的字段表
	/// </summary>
	public class TABLE_CBT_QB_PR_PLAY_VIDEOS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_POSITION_VALUE = "POSITION_VALUE";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_POSITION_VALUE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
