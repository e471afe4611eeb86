using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_LEADS]实体类
	/// </summary>
	public class CBT_QB_LEAD
	{
		/// <summary>
		/// Reads the current row only; the caller must already have advanced the reader with Read.
		/// </summary>
		public static CBT_QB_LEAD ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_LEAD()
			{
				SID = SQLValue.GetString(reader["SID"]),
				BODY = SQLValue.GetString(reader["BODY"]),
				SEQ = SQLValue.GetInt(reader["SEQ"]),
				PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_LEAD MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_LEAD> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_LEAD> lst = new List<CBT_QB_LEAD>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual string BODY { get; set; }
		public virtual int SEQ { get; set; }
		public virtual string PAPER_SID { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
