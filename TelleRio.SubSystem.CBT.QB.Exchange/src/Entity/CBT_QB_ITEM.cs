/*
 * Maps rows of the item result set to objects. ReadFromDataReader copies the current row into a
 * new instance by column name through SQLValue converters. MakeFromDataReader and
 * MakeAllFromDataReader first call Read and then hand each row to it. The reader stays owned by
 * the caller and is left open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_ITEMS]实体类
	/// </summary>
	public class CBT_QB_ITEM
	{
		/// <summary>
		/// Reads the row the reader is on without advancing it, so call Read first. All ten columns
		/// must be present in the result set.
		/// </summary>
		public static CBT_QB_ITEM ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_ITEM()
			{
				SID = SQLValue.GetString(reader["SID"]),
				FAMILY_CODE = SQLValue.GetString(reader["FAMILY_CODE"]),
				CODE = SQLValue.GetString(reader["CODE"]),
				BODY = SQLValue.GetString(reader["BODY"]),
				PLAIN_TEXT = SQLValue.GetString(reader["PLAIN_TEXT"]),
				SUB_COUNT = SQLValue.GetInt(reader["SUB_COUNT"]),
				FULL_MARKS = SQLValue.GetSingle(reader["FULL_MARKS"]),
				ATTRIBUTE_SET_SID = SQLValue.GetString(reader["ATTRIBUTE_SET_SID"]),
				TEMPLATE_CONFIG_XML = SQLValue.GetString(reader["TEMPLATE_CONFIG_XML"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_ITEM MakeFromDataReader(IDataReader reader)
		{
			// On a match the reader is left on that first row, and any later rows stay unread for
			// the caller.
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_ITEM> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_ITEM> lst = new List<CBT_QB_ITEM>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual string FAMILY_CODE { get; set; }
		public virtual string CODE { get; set; }
		public virtual string BODY { get; set; }
		public virtual string PLAIN_TEXT { get; set; }
		public virtual int SUB_COUNT { get; set; }
		/// <summary>
		/// Filled through GetSingle, so the score is kept as a 32-bit float, which holds only about
		/// seven significant digits.
		/// </summary>
		public virtual float FULL_MARKS { get; set; }
		public virtual string ATTRIBUTE_SET_SID { get; set; }
		public virtual string TEMPLATE_CONFIG_XML { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
