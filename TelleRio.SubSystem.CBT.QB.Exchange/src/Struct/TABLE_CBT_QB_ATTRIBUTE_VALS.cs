/*
 * Names the columns of the attribute value table and describes them as typed DataField entries.
 * Beside the SID, RELATE_SID and ATTRIBUTE_SID string keys, each row has one column per value
 * kind: string, single-precision number, binary and date-time.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_ATTRIBUTE_VALS的字段表
	/// </summary>
	public class TABLE_CBT_QB_ATTRIBUTE_VALS
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_RELATE_SID = "RELATE_SID";
		public const string FIELD_NAME_ATTRIBUTE_SID = "ATTRIBUTE_SID";
		public const string FIELD_NAME_STRING_VAL = "STRING_VAL";
		/// <summary>
		/// Declared through MakeSingleField in GetFields, so numeric values are stored as 32-bit
		/// floats.
		/// </summary>
		public const string FIELD_NAME_NUMERAL_VAL = "NUMERAL_VAL";
		public const string FIELD_NAME_BINARY_VAL = "BINARY_VAL";
		public const string FIELD_NAME_DATETIME_VAL = "DATETIME_VAL";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_RELATE_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_ATTRIBUTE_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_STRING_VAL),
				CBT.DAL.Util.DataField.MakeSingleField(FIELD_NAME_NUMERAL_VAL),
				CBT.DAL.Util.DataField.MakeBinaryField(FIELD_NAME_BINARY_VAL),
				CBT.DAL.Util.DataField.MakeDateTimeField(FIELD_NAME_DATETIME_VAL),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
