/*
 * Reads and writes rows of the CBT_QB_ITEMS table in SQLite, with every query except the bulk
 * import limited to one DIV_VAL value. Rows move in bulk as IDataReader streams (import, export),
 * or as CBT_QB_ITEM entities that are inserted one by one and loaded by lists of SIDs. Each
 * statement runs through the base class's ExecuteReaderBySql or ExecuteNonQueryBySql, which take a
 * callback that binds parameters to the command. A reader returned by an export method stays open,
 * and the caller disposes it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
	// 题目项目
	public class EntLibSQLiteCBTQBItemDAO : EntLibSQLiteDAO, ICBTQBItemDAO
	{
		#region Constructor

		public EntLibSQLiteCBTQBItemDAO(string connectionString) : base(connectionString) { }

		#endregion

		#region ICBTQBItemDAO 成员

		/// <summary>
		/// Passes the table name and the field list from TABLE_CBT_QB_ITEMS to the base importer
		/// and returns whatever count it reports.
		/// </summary>
		public int ImportItemRecords(IDataReader dataReader)
		{
			string tableName = "CBT_QB_ITEMS"; // 表名称
			var fields = TABLE_CBT_QB_ITEMS.GetFields(); // 表字段集合

			// 导入
			return base.ImportRecordsForEach(dataReader, tableName, fields);
		}

		/// <summary>
		/// Returns the open reader without reading it, so the caller must dispose it.
		/// </summary>
		public IDataReader ExportItemRecordsByDivVal(string divVal)
		{
			string sql = "select * from CBT_QB_ITEMS where DIV_VAL=@DIV_VAL";
			return this.ExecuteReaderBySql(sql, command =>
			{
				this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
			});
		}

		public int DeleteItemRecordsByDivVal(string divVal)
		{
			string sql = "delete from CBT_QB_ITEMS where DIV_VAL=@DIV_VAL";
			return this.ExecuteNonQueryBySql(sql, command =>
			{
				this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
			});
		}

		public int InsertItems(IEnumerable<CBT_QB_ITEM> entities)
		{
			const string sql = "insert into CBT_QB_ITEMS(SID,FAMILY_CODE,CODE,BODY,PLAIN_TEXT,SUB_COUNT,FULL_MARKS,ATTRIBUTE_SET_SID,TEMPLATE_CONFIG_XML,DIV_VAL)" +
										" values(@SID,@FAMILY_CODE,@CODE,@BODY,@PLAIN_TEXT,@SUB_COUNT,@FULL_MARKS,@ATTRIBUTE_SET_SID,@TEMPLATE_CONFIG_XML,@DIV_VAL)";

			// Each entity runs its own insert, and the affected-row counts are summed; for
			// example, three entities each inserting one row return 3, and an empty sequence
			// returns 0.
			int counter = 0;
			foreach (CBT_QB_ITEM entity in entities)
			{
				counter += this.ExecuteNonQueryBySql(sql, command =>
				{
					this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
					this.Database.AddInParameter(command, "FAMILY_CODE", DbType.String, entity.FAMILY_CODE);
					this.Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
					this.Database.AddInParameter(command, "BODY", DbType.String, entity.BODY);
					this.Database.AddInParameter(command, "PLAIN_TEXT", DbType.String, entity.PLAIN_TEXT);
					this.Database.AddInParameter(command, "SUB_COUNT", DbType.Int32, entity.SUB_COUNT);
					this.Database.AddInParameter(command, "FULL_MARKS", DbType.Single, entity.FULL_MARKS);
					this.Database.AddInParameter(command, "ATTRIBUTE_SET_SID", DbType.String, entity.ATTRIBUTE_SET_SID);
					this.Database.AddInParameter(command, "TEMPLATE_CONFIG_XML", DbType.String, entity.TEMPLATE_CONFIG_XML);
					this.Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
				});
			}
			return counter;
		}

		public List<CBT_QB_ITEM> LoadItemsBySIDs(IEnumerable<string> itemSIDs, string divVal)
		{
			List<CBT_QB_ITEM> list = new List<CBT_QB_ITEM>();

			// Returns an empty list without querying when no SIDs are given; Count() may enumerate
			// the whole sequence to decide this.
			if (itemSIDs.Count() == 0)
				return list;

			// The SIDs are written into the SQL text by FormatParamsToString; for a null or empty
			// divVal the DIV_VAL condition comes from FormatFieldPairWithNull and no parameter is
			// bound.
			string sql = "select * from CBT_QB_ITEMS where SID in (" + SQLHelper.FormatParamsToString(itemSIDs) + ") and " + (string.IsNullOrEmpty(divVal) ? SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal) : "DIV_VAL=@DIV_VAL");
			using (var dataReader = this.ExecuteReaderBySql(sql, command =>
			{
				// Repeats the test used to build the SQL, so @DIV_VAL is bound exactly when the
				// placeholder is present.
				if (!string.IsNullOrEmpty(divVal))
					this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
			}))
			{
				// The entity list is built before the using block disposes the reader.
				return CBT_QB_ITEM.MakeAllFromDataReader(dataReader);
			}
		}

		public List<string> LoadAttrSetSIDsWithDistinctByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
		{
			List<string> list = new List<string>();

			// Distinct returns each attribute set SID once; for example, items A and B with set X
			// and item C with set Y give X and Y.
			string sql = "select distinct ATTRIBUTE_SET_SID from CBT_QB_ITEMS where SID in (" + SQLHelper.FormatParamsToString(itemSIDs) + ") and " + (string.IsNullOrEmpty(divVal) ? SQLHelper.FormatFieldPairWithNull("DIV_VAL", divVal) : "DIV_VAL=@DIV_VAL");
			using (var dataReader = this.ExecuteReaderBySql(sql, command =>
			{
				if (!string.IsNullOrEmpty(divVal))
					this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
			}))
			{
				while (dataReader.Read())
				{
					list.Add(SQLValue.GetString(dataReader["ATTRIBUTE_SET_SID"]));
				}
			}
			return list;
		}

		#endregion

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportItemRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // Hands the table name, a command factory and the SID filter template to the shared
            // helper, which fills {0} with the item SIDs.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_ITEMS", "SID in ({0})", divVal, itemSIDs);
        }
    }
}
