using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_PAPERS]实体类
	/// </summary>
	public class CBT_QB_PAPER
	{
		/// <summary>
		/// Reads the current row only; the caller must already have advanced the reader with Read.
		/// </summary>
		public static CBT_QB_PAPER ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_PAPER()
			{
				SID = SQLValue.GetString(reader["SID"]),
				NAME = SQLValue.GetString(reader["NAME"]),
				PAGE_COUNT = SQLValue.GetInt(reader["PAGE_COUNT"]),
				SECTION_COUNT = SQLValue.GetInt(reader["SECTION_COUNT"]),
				SETTING_XML = SQLValue.GetString(reader["SETTING_XML"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_PAPER MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_PAPER> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_PAPER> lst = new List<CBT_QB_PAPER>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual string NAME { get; set; }
		public virtual int PAGE_COUNT { get; set; }
		public virtual int SECTION_COUNT { get; set; }
		public virtual string SETTING_XML { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
