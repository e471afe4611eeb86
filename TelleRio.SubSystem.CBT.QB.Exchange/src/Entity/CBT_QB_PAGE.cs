using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_PAGES]实体类
	/// </summary>
	public class CBT_QB_PAGE
	{
		/// <summary>
		/// Reads the current row only; the caller must already have advanced the reader with Read.
		/// </summary>
		public static CBT_QB_PAGE ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_PAGE()
			{
				SID = SQLValue.GetString(reader["SID"]),
				FAMILY_CODE = SQLValue.GetString(reader["FAMILY_CODE"]),
				SETTING_XML = SQLValue.GetString(reader["SETTING_XML"]),
				ZONE_COUNT = SQLValue.GetInt(reader["ZONE_COUNT"]),
				SEQ = SQLValue.GetInt(reader["SEQ"]),
				PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]),
				SECTION_SID = SQLValue.GetString(reader["SECTION_SID"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_PAGE MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_PAGE> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_PAGE> lst = new List<CBT_QB_PAGE>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual string FAMILY_CODE { get; set; }
		public virtual string SETTING_XML { get; set; }
		public virtual int ZONE_COUNT { get; set; }
		public virtual int SEQ { get; set; }
		public virtual string PAPER_SID { get; set; }
		public virtual string SECTION_SID { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
