/*
 * Maps rows of the item resource result set to objects, including the binary payload.
 * ReadFromDataReader copies the current row into a new instance by column name through SQLValue
 * converters. MakeFromDataReader and MakeAllFromDataReader call Read and delegate each row to it.
 * The reader is not closed here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_ITEM_RESOURCES]实体类
	/// </summary>
	public class CBT_QB_ITEM_RESOURCE
	{
		/// <summary>
		/// Reads the current row without calling Read. Every listed column, DATA included, must be
		/// present, so a query that omits the blob cannot use this mapper.
		/// </summary>
		public static CBT_QB_ITEM_RESOURCE ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_ITEM_RESOURCE()
			{
				SID = SQLValue.GetString(reader["SID"]),
				ITEM_SID = SQLValue.GetString(reader["ITEM_SID"]),
				SUBITEM_SID = SQLValue.GetString(reader["SUBITEM_SID"]),
				NAME = SQLValue.GetString(reader["NAME"]),
				TYPE_VALUE = SQLValue.GetInt(reader["TYPE_VALUE"]),
				EXTENSION = SQLValue.GetString(reader["EXTENSION"]),
				DATA = SQLValue.GetBinary(reader["DATA"]),
				SIZE = SQLValue.GetInt(reader["SIZE"]),
				CREATE_DATE = SQLValue.GetDateTime(reader["CREATE_DATE"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_ITEM_RESOURCE MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_ITEM_RESOURCE> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_ITEM_RESOURCE> lst = new List<CBT_QB_ITEM_RESOURCE>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual string ITEM_SID { get; set; }
		public virtual string SUBITEM_SID { get; set; }
		public virtual string NAME { get; set; }
		public virtual int TYPE_VALUE { get; set; }
		public virtual string EXTENSION { get; set; }
		public virtual byte[] DATA { get; set; }
		/// <summary>
		/// Read from its own column and not computed from DATA, so the two hold whatever the row
		/// stores.
		/// </summary>
		public virtual int SIZE { get; set; }
		/// <summary>
		/// A non-nullable DateTime, so this property has no empty state and always holds what
		/// GetDateTime returns.
		/// </summary>
		public virtual DateTime CREATE_DATE { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
