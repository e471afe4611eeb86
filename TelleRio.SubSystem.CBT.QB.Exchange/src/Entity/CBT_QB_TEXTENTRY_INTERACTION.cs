/*
 * Maps rows of the text-entry interaction result set to objects. ReadFromDataReader copies the
 * current row into a new instance by column name through SQLValue converters, and
 * MakeFromDataReader and MakeAllFromDataReader call Read and delegate each row to it. The caller
 * keeps ownership of the reader, which stays open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_TEXTENTRY_INTERACTIONS]实体类
	/// </summary>
	public class CBT_QB_TEXTENTRY_INTERACTION
	{
		/// <summary>
		/// Does not advance the reader, so the reader must already be on a row, and all eight
		/// columns must exist in the result set.
		/// </summary>
		public static CBT_QB_TEXTENTRY_INTERACTION ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_TEXTENTRY_INTERACTION()
			{
				SID = SQLValue.GetString(reader["SID"]),
				EXPECTED_LENGTH = SQLValue.GetInt(reader["EXPECTED_LENGTH"]),
				EDIT_MASK = SQLValue.GetString(reader["EDIT_MASK"]),
				EXPECTED_ROWS = SQLValue.GetInt(reader["EXPECTED_ROWS"]),
				EXPECTED_COLS = SQLValue.GetInt(reader["EXPECTED_COLS"]),
				IS_MULTI_ROW = SQLValue.GetBoolean(reader["IS_MULTI_ROW"]),
				ENTRY_TYPE = SQLValue.GetInt(reader["ENTRY_TYPE"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_TEXTENTRY_INTERACTION MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_TEXTENTRY_INTERACTION> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_TEXTENTRY_INTERACTION> lst = new List<CBT_QB_TEXTENTRY_INTERACTION>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual int EXPECTED_LENGTH { get; set; }
		public virtual string EDIT_MASK { get; set; }
		public virtual int EXPECTED_ROWS { get; set; }
		public virtual int EXPECTED_COLS { get; set; }
		/// <summary>
		/// Read with GetBoolean, independently of EXPECTED_ROWS and EXPECTED_COLS. This class
		/// checks no agreement between the flag and those counts.
		/// </summary>
		public virtual bool IS_MULTI_ROW { get; set; }
		public virtual int ENTRY_TYPE { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
