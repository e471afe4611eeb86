/*
 * Names the columns of the CBT_QB_ITEM_RESOURCES table and gives each one a data type for the
 * CBT.DAL.Util helpers. Each column name is held twice, as FIELD_NAME_X and as a shorter alias X
 * with the same value, so either spelling can be used. GetFields turns the names into DataField
 * descriptors: DATA is binary, TYPE_VALUE and SIZE are integers, CREATE_DATE is a date-time, and
 * the rest are strings.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	/// <summary>
	/// 数据库表CBT_QB_ITEM_RESOURCES的字段表
	/// </summary>
	public class TABLE_CBT_QB_ITEM_RESOURCES
	{
		/// <summary>
		/// These are const, so callers compile the string in, and changing a column name means
		/// rebuilding them. Each alias takes its value from its FIELD_NAME_ constant, so the two
		/// spellings cannot drift apart.
		/// </summary>
		public const string FIELD_NAME_SID = "SID";
		public const string SID = FIELD_NAME_SID;
		public const string FIELD_NAME_ITEM_SID = "ITEM_SID";
		public const string ITEM_SID = FIELD_NAME_ITEM_SID;
		public const string FIELD_NAME_SUBITEM_SID = "SUBITEM_SID";
		public const string SUBITEM_SID = FIELD_NAME_SUBITEM_SID;
		public const string FIELD_NAME_NAME = "NAME";
		public const string NAME = FIELD_NAME_NAME;
		public const string FIELD_NAME_TYPE_VALUE = "TYPE_VALUE";
		public const string TYPE_VALUE = FIELD_NAME_TYPE_VALUE;
		public const string FIELD_NAME_EXTENSION = "EXTENSION";
		public const string EXTENSION = FIELD_NAME_EXTENSION;
		public const string FIELD_NAME_DATA = "DATA";
		public const string DATA = FIELD_NAME_DATA;
		public const string FIELD_NAME_SIZE = "SIZE";
		public const string SIZE = FIELD_NAME_SIZE;
		public const string FIELD_NAME_CREATE_DATE = "CREATE_DATE";
		public const string CREATE_DATE = FIELD_NAME_CREATE_DATE;
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public const string DIV_VAL = FIELD_NAME_DIV_VAL;
		/// <summary>
		/// Returns a new array on each call; the order of the entries sets the column order of the table.
		/// </summary>
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			// Ten entries, one per column pair above. A column added to the constants appears in
			// this list only when an entry is also added here.
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_ITEM_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SUBITEM_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_NAME),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_TYPE_VALUE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_EXTENSION),
				CBT.DAL.Util.DataField.MakeBinaryField(FIELD_NAME_DATA),
				CBT.DAL.Util.DataField.MakeIntegerField(FIELD_NAME_SIZE),
				CBT.DAL.Util.DataField.MakeDateTimeField(FIELD_NAME_CREATE_DATE),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
