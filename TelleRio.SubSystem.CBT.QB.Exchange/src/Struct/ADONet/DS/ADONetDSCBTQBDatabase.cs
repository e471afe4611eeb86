/*
 * Builds an in-memory ADO.NET DataSet whose tables mirror the question-bank tables named by the
 * constants. Each table's columns come from the matching TABLE_ class's GetFields list.
 * CreateDatabase is the entry point: it wraps a new DataSet with the given name and calls
 * CreateTable for each table in a fixed order. CreateTable adds one table, then one column per
 * field, and SQLValue turns each field's DbType into a .NET type. Name has no storage of its own
 * and reads and writes the wrapped DataSet's name directly.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct.ADONet.DS
{
	public class ADONetDSCBTQBDatabase
	{
		/// <summary>
		/// These strings become the DataTable names, because CreateTable passes them straight to
		/// DataSet.Tables.Add. Renaming a constant therefore changes the key that
		/// DataSet.Tables[name] needs.
		/// </summary>
		public const string TABLE_NAME_CBT_QB_ATTRIBUTE_SETS = "CBT_QB_ATTRIBUTE_SETS";
		public const string TABLE_NAME_CBT_QB_ASRS = "CBT_QB_ASRS";
		public const string TABLE_NAME_CBT_QB_ATTRIBUTE_DEFS = "CBT_QB_ATTRIBUTE_DEFS";
		public const string TABLE_NAME_CBT_QB_ATTRIBUTE_VALS = "CBT_QB_ATTRIBUTE_VALS";
		public const string TABLE_NAME_CBT_QB_ITEMS = "CBT_QB_ITEMS";
		public const string TABLE_NAME_CBT_QB_ITEM_FAMILYS = "CBT_QB_ITEM_FAMILYS";
		public const string TABLE_NAME_CBT_QB_ITEM_RESOURCES = "CBT_QB_ITEM_RESOURCES";
		public const string TABLE_NAME_CBT_QB_SUBITEMS = "CBT_QB_SUBITEMS";
		public const string TABLE_NAME_CBT_QB_SUBITEM_FAMILYS = "CBT_QB_SUBITEM_FAMILYS";
		public const string TABLE_NAME_CBT_QB_INTERACTIONS = "CBT_QB_INTERACTIONS";
		public const string TABLE_NAME_CBT_QB_INTERACTION_FAMILYS = "CBT_QB_INTERACTION_FAMILYS";
		public const string TABLE_NAME_CBT_QB_ITEM_MARKS = "CBT_QB_ITEM_MARKS";
		public const string TABLE_NAME_CBT_QB_CHOICE_INTERACTIONS = "CBT_QB_CHOICE_INTERACTIONS";
		public const string TABLE_NAME_CBT_QB_GAPMATCH_INTERACTIONS = "CBT_QB_GAPMATCH_INTERACTIONS";
		public const string TABLE_NAME_CBT_QB_DOCEDIT_INTERACTIONS = "CBT_QB_DOCEDIT_INTERACTIONS";
		public const string TABLE_NAME_CBT_QB_TEXTENTRY_INTERACTIONS = "CBT_QB_TEXTENTRY_INTERACTIONS";
		public const string TABLE_NAME_CBT_QB_FILEOPER_INTERACTIONS = "CBT_QB_FILEOPER_INTERACTIONS";
		public const string TABLE_NAME_CBT_QB_PAPERS = "CBT_QB_PAPERS";
		public const string TABLE_NAME_CBT_QB_LEADS = "CBT_QB_LEADS";
		public const string TABLE_NAME_CBT_QB_PAPER_RESOURCES = "CBT_QB_PAPER_RESOURCES";
		public const string TABLE_NAME_CBT_QB_PR_IMAGES = "CBT_QB_PR_IMAGES";
		public const string TABLE_NAME_CBT_QB_PR_PLAYS = "CBT_QB_PR_PLAYS";
		public const string TABLE_NAME_CBT_QB_PR_PLAY_AUDIOS = "CBT_QB_PR_PLAY_AUDIOS";
		public const string TABLE_NAME_CBT_QB_PR_PLAY_VIDEOS = "CBT_QB_PR_PLAY_VIDEOS";
		public const string TABLE_NAME_CBT_QB_PAPER_ITEM_POOLS = "CBT_QB_PAPER_ITEM_POOLS";
		public const string TABLE_NAME_CBT_QB_POOL_ITEM_REFERS = "CBT_QB_POOL_ITEM_REFERS";
		public const string TABLE_NAME_CBT_QB_PAGES = "CBT_QB_PAGES";
		public const string TABLE_NAME_CBT_QB_PAGE_FAMILYS = "CBT_QB_PAGE_FAMILYS";
		public const string TABLE_NAME_CBT_QB_TIMING_BUNDLES = "CBT_QB_TIMING_BUNDLES";
		public const string TABLE_NAME_CBT_QB_TIMING_LINES = "CBT_QB_TIMING_LINES";
		public const string TABLE_NAME_CBT_QB_TL_CUSTOMS = "CBT_QB_TL_CUSTOMS";
		public const string TABLE_NAME_CBT_QB_TL_PAGE_PRIVATES = "CBT_QB_TL_PAGE_PRIVATES";
		/// <summary>
		/// Tables.Add throws if a name is added twice, and each name in the sequence below appears
		/// once. A new table needs a constant, a TABLE_ class with GetFields and a line here.
		/// </summary>
		public static ADONetDSCBTQBDatabase CreateDatabase(string name)
		{
			var db = new ADONetDSCBTQBDatabase(name);
			db.CreateTable(TABLE_NAME_CBT_QB_ATTRIBUTE_SETS, TABLE_CBT_QB_ATTRIBUTE_SETS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ASRS, TABLE_CBT_QB_ASRS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ATTRIBUTE_DEFS, TABLE_CBT_QB_ATTRIBUTE_DEFS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ATTRIBUTE_VALS, TABLE_CBT_QB_ATTRIBUTE_VALS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ITEMS, TABLE_CBT_QB_ITEMS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ITEM_FAMILYS, TABLE_CBT_QB_ITEM_FAMILYS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ITEM_RESOURCES, TABLE_CBT_QB_ITEM_RESOURCES.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_SUBITEMS, TABLE_CBT_QB_SUBITEMS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_SUBITEM_FAMILYS, TABLE_CBT_QB_SUBITEM_FAMILYS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_INTERACTIONS, TABLE_CBT_QB_INTERACTIONS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_ITEM_MARKS, TABLE_CBT_QB_ITEM_MARKS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_CHOICE_INTERACTIONS, TABLE_CBT_QB_CHOICE_INTERACTIONS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_GAPMATCH_INTERACTIONS, TABLE_CBT_QB_GAPMATCH_INTERACTIONS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_DOCEDIT_INTERACTIONS, TABLE_CBT_QB_DOCEDIT_INTERACTIONS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_TEXTENTRY_INTERACTIONS, TABLE_CBT_QB_TEXTENTRY_INTERACTIONS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_FILEOPER_INTERACTIONS, TABLE_CBT_QB_FILEOPER_INTERACTIONS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PAPERS, TABLE_CBT_QB_PAPERS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_LEADS, TABLE_CBT_QB_LEADS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PAPER_RESOURCES, TABLE_CBT_QB_PAPER_RESOURCES.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PR_IMAGES, TABLE_CBT_QB_PR_IMAGES.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PR_PLAYS, TABLE_CBT_QB_PR_PLAYS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PR_PLAY_AUDIOS, TABLE_CBT_QB_PR_PLAY_AUDIOS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PR_PLAY_VIDEOS, TABLE_CBT_QB_PR_PLAY_VIDEOS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PAPER_ITEM_POOLS, TABLE_CBT_QB_PAPER_ITEM_POOLS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_POOL_ITEM_REFERS, TABLE_CBT_QB_POOL_ITEM_REFERS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PAGES, TABLE_CBT_QB_PAGES.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_PAGE_FAMILYS, TABLE_CBT_QB_PAGE_FAMILYS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_TIMING_BUNDLES, TABLE_CBT_QB_TIMING_BUNDLES.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_TIMING_LINES, TABLE_CBT_QB_TIMING_LINES.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_TL_CUSTOMS, TABLE_CBT_QB_TL_CUSTOMS.GetFields());
			db.CreateTable(TABLE_NAME_CBT_QB_TL_PAGE_PRIVATES, TABLE_CBT_QB_TL_PAGE_PRIVATES.GetFields());
			return db;
		}
		/// <summary>
		/// Set by the constructor; the setter is protected, so only this class or a subclass can
		/// swap in another DataSet.
		/// </summary>
		private System.Data.DataSet                _dataSet;
		public System.Data.DataSet                 DataSet {
			get { return this._dataSet; }
			protected set { this._dataSet = value; }
		}
		/// <summary>
		/// Setting Name renames the DataSet. A database created as "paper" and renamed "exam"
		/// reports "exam", but a pool that stored it under "paper" keeps that key.
		/// </summary>
		public string Name {
			get { return this.DataSet.DataSetName; }
			set { this.DataSet.DataSetName = value; }
		}
		public ADONetDSCBTQBDatabase(string name)
		{
			DataSet = new System.Data.DataSet(name);
		}
		/// <summary>
		/// Returns the new table so a caller can add rows or constraints. A repeated field name
		/// makes Columns.Add throw DuplicateNameException partway through, leaving the table
		/// already added.
		/// </summary>
		public System.Data.DataTable               CreateTable(string tableName, IEnumerable<CBT.DAL.Util.DataField> tableFields)
		{
			var table = DataSet.Tables.Add(tableName);
			foreach (var f in tableFields)
			{
				var dataColumn = table.Columns.Add(f.Name);
				// The DataType comes from the field's DbType, so the column rejects values that
				// cannot convert to that type.
				dataColumn.DataType = CBT.DAL.Util.SQLValue.GetTypeByDbType(f.DbType);
				// Every column accepts DBNull, so a row can leave any field empty; no key or
				// required column is set here.
				dataColumn.AllowDBNull = true;
			}
			return table;
		}
	}
}
