/*
 * Maps rows of the file-operation interaction result set to objects. ReadFromDataReader copies the
 * reader's current row into a new instance by column name, converting each value through SQLValue;
 * MakeFromDataReader and MakeAllFromDataReader call Read to advance the reader and pass each row
 * to it. The caller owns the reader: it must already be executed, and none of these methods closes
 * or disposes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// 数据库表[CBT_QB_FILEOPER_INTERACTIONS]实体类
	/// </summary>
	public class CBT_QB_FILEOPER_INTERACTION
	{
		/// <summary>
		/// Does not call Read, so the reader must already be on a row. All seven column names must
		/// exist in the result set, and FILE_PACKAGE_DATA is the only column read as binary.
		/// </summary>
		public static CBT_QB_FILEOPER_INTERACTION ReadFromDataReader(IDataReader reader)
		{
			return new CBT_QB_FILEOPER_INTERACTION()
			{
				SID = SQLValue.GetString(reader["SID"]),
				FILE_PACKAGE_DATA = SQLValue.GetBinary(reader["FILE_PACKAGE_DATA"]),
				SETTING_XML = SQLValue.GetString(reader["SETTING_XML"]),
				FILE_OPERATIONS_TYPE_VALUE = SQLValue.GetInt(reader["FILE_OPERATIONS_TYPE_VALUE"]),
				CODE = SQLValue.GetString(reader["CODE"]),
				PACKAGE_RESOURCE_SID = SQLValue.GetString(reader["PACKAGE_RESOURCE_SID"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
			};
		}

		/// <summary>
		/// Consumes at most one row and returns null when the reader has no rows.
		/// </summary>
		public static CBT_QB_FILEOPER_INTERACTION MakeFromDataReader(IDataReader reader)
		{
			return reader.Read() ? ReadFromDataReader(reader) : null;
		}

		/// <summary>
		/// Reads every remaining row; an empty reader gives an empty list.
		/// </summary>
		public static List<CBT_QB_FILEOPER_INTERACTION> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_FILEOPER_INTERACTION> lst = new List<CBT_QB_FILEOPER_INTERACTION>();
			while (reader.Read())
			{
				lst.Add(ReadFromDataReader(reader));
			}
			return lst;
		}

		public virtual string SID { get; set; }
		public virtual byte[] FILE_PACKAGE_DATA { get; set; }
		public virtual string SETTING_XML { get; set; }
		public virtual int FILE_OPERATIONS_TYPE_VALUE { get; set; }
		public virtual string CODE { get; set; }
		public virtual string PACKAGE_RESOURCE_SID { get; set; }
		public virtual string DIV_VAL { get; set; }
	}
}
