/*
 * Names the columns of the CBT_QB_PAPER_RESOURCES table and, through GetFields, gives each one a
 * DataField type. DATA is binary, SIZE is an integer, CREATE_DATE is a date-time and the rest are
 * strings. Unlike the item resource table it has only FIELD_NAME_ constants, with no short
 * aliases.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_PAPER_RESOURCES的字段表
	/// </summary>
	public class TABLE_CBT_QB_PAPER_RESOURCES
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_DATA = "DATA";
		public const string FIELD_NAME_EXTENSION = "EXTENSION";
		public const string FIELD_NAME_PAPER_SID = "PAPER_SID";
		public const string FIELD_NAME_NAME = "NAME";
		public const string FIELD_NAME_CREATE_DATE = "CREATE_DATE";
		public const string FIELD_NAME_SIZE = "SIZE";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			// DATA sits second, right after SID, as in the constants above; code that maps columns
			// by position relies on this order.
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeBinaryField(FIELD_NAME_DATA),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_EXTENSION),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PAPER_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_NAME),
				CBT.DAL.Util.DataField.MakeDateTimeField(FIELD_NAME_CREATE_DATE),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_SIZE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
