using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_ITEM_FAMILYS]实体类
	/// </summary>
	public class CBT_QB_ITEM_FAMILY
	{
		/// <summary>
		/// Reads the current row only; the caller must already have advanced the reader with Read.
		/// </summary>
		public static CBT_QB_ITEM_FAMILY ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_ITEM_FAMILY()
			{
				CODE = SQLValue.GetString(reader["CODE"]),
				NAME = SQLValue.GetString(reader["NAME"]),
				VIEW_COUNT = SQLValue.GetInt(reader["VIEW_COUNT"]),
				TEMPLATE_SHELL = SQLValue.GetString(reader["TEMPLATE_SHELL"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_ITEM_FAMILY MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_ITEM_FAMILY> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_ITEM_FAMILY> lst = new List<CBT_QB_ITEM_FAMILY>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string CODE { get; set; }
		public virtual string NAME { get; set; }
		public virtual int VIEW_COUNT { get; set; }
		public virtual string TEMPLATE_SHELL { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
