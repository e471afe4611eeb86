/*
 * Builds in-memory copies of the marking database as an ADO.NET DataSet and keeps them in a pool
 * keyed by name. CreateDatabase makes a named DataSet and adds one DataTable for each of the
 * twelve table-name constants. It takes each table's column list from the matching TABLE_ class's
 * GetFields. CreateTable turns each DataField into a nullable DataColumn typed from its DbType.
 * The pool is a plain dictionary of these databases; GetDatabaseByName throws for a missing name,
 * so ExistsDatabaseByName is the check to call first.
 */
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct.ADONet.DS
{
    public class ADONetDSNCRECBMMKDatabase
    {
        #region 表名称常量

        /// <summary>
        /// These strings name DataTables inside the DataSet, not SQL tables; the exams one, for
        /// example, differs from the WELSAVIO_CBM_MK_EXAMS name that the SQLite DAO queries.
        /// </summary>
        public const string TABLE_NAME_WELSAVIO_CBM_MK_EXAMS = "WELSAVIO_CBM_MARKING_EXAMS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_TESTINGS = "WELSAVIO_CBM_MARKING_TESTINGS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_ASSESSMENTS = "WELSAVIO_CBM_MARKING_ASSESSMENTS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_PAPERS = "WELSAVIO_CBM_MARKING_PAPERS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_UNITS = "WELSAVIO_CBM_MARKING_UNITS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_ITEMS = "WELSAVIO_CBM_MARKING_ITEMS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_ITEM_STANDARDS = "WELSAVIO_CBM_MARKING_ITEM_STANDARDS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS = "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS = "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES = "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES";
        public const string TABLE_NAME_WELSAVIO_CBM_MK_MANUAL_MARK_DATA_ENTRIES = "WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRIES";

        public const string TABLE_NAME_WELSAVIO_CBM_MK_PROVINCES = "WELSAVIO_CBM_MARKING_PROVINCES";

        #endregion


        #region 视图名称常量

        /// <summary>
        /// CreateDatabase builds no table for these view names; here they exist only as constants.
        /// </summary>
        public const string VIEW_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS = "VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS";
        public const string VIEW_WELSAVIO_CBM_MK_UNIT_STANDARDS = "VIEW_WELSAVIO_CBM_MARKING_UNIT_STANDARDS";
        public const string VIEW_WELSAVIO_CBM_MK_ITEM_STANDARDS = "VIEW_WELSAVIO_CBM_MARKING_ITEM_STANDARDS";
        public const string VIEW_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES = "VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES";
        
        #endregion
        private System.Data.DataSet _DataSet;



        public static ADONetDSNCRECBMMKDatabase CreateDatabase(string name)
        {
            ADONetDSNCRECBMMKDatabase database = new ADONetDSNCRECBMMKDatabase(name);
            // Each call adds a table, and DataTableCollection.Add throws DuplicateNameException on
            // a repeated name, so each constant may appear at most once in this sequence.
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_EXAMS,
                TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_TESTINGS,
                TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_ASSESSMENTS,
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_PAPERS,
                TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_UNITS,
                TABLE_WELSAVIO_CBM_MK_UNITS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_ITEMS,
                TABLE_WELSAVIO_CBM_MK_ITEMS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_ITEM_STANDARDS,
                TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS,
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS,
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES,
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_PROVINCES,
                TABLE_WELSAVIO_CBM_MK_PROVINCES.GetFields()
                );
            database.CreateTable(
                TABLE_NAME_WELSAVIO_CBM_MK_MANUAL_MARK_DATA_ENTRIES,
                TABLE_WELSAVIO_CBM_MK_MANUAL_MARK_DATA_ENTRIES.GetFields()
                );
            return database;
        }


        public DataSet DataSet
        {
            get { return this._DataSet; }
            protected set { this._DataSet = value; }
        }

        /// <summary>
        /// Reads and writes the DataSet's own name; renaming a database after AddDatabase leaves
        /// the pool's dictionary key at the old name.
        /// </summary>
        public string Name
        {
            get { return this.DataSet.DataSetName; }
            set { this.DataSet.DataSetName = value; }
        }

        public ADONetDSNCRECBMMKDatabase(string name)
        {
            this.DataSet = new DataSet(name);
        }

        /// <summary>
        /// Column order follows the order of tableFields. Each column is typed through
        /// SQLValue.GetTypeByDbType and allows DBNull, so rows may leave any column empty. A
        /// repeated table name or field name throws DuplicateNameException from ADO.NET.
        /// </summary>
        public DataTable CreateTable(string tableName, IEnumerable<DataField> tableFields)
        {
            DataTable table = this.DataSet.Tables.Add(tableName);
            foreach (DataField field in tableFields)
            {
                DataColumn c = table.Columns.Add(field.Name);
                // Changing DataType is allowed here because the new table holds no rows yet.
                c.DataType = SQLValue.GetTypeByDbType(field.DbType);
                c.AllowDBNull = true;
            }
            return table;
        }
    }


    /// <summary>
    /// 内存数据库池
    /// </summary>
    public class ADONetDSNCRECBMMKDatabasePool
    {
        /// <summary>
        /// Each key is the database's Name at the moment it was added, compared with the default
        /// case-sensitive string comparer.
        /// </summary>
        private Dictionary<string, ADONetDSNCRECBMMKDatabase> name_database_coll;


        public ADONetDSNCRECBMMKDatabasePool()
        {
            this.name_database_coll = new Dictionary<string, ADONetDSNCRECBMMKDatabase>();
        }


        public void ClearDatabases()
        {
            this.name_database_coll.Clear();
        }

        public bool ExistsDatabaseByName(string name)
        {
            return this.name_database_coll.ContainsKey(name);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException when no database has this name.
        /// </summary>
        public ADONetDSNCRECBMMKDatabase GetDatabaseByName(string name)
        {
            return this.name_database_coll[name];
        }

        public void AddDatabase(ADONetDSNCRECBMMKDatabase database)
        {
            // Dictionary.Add throws ArgumentException if a database with the same Name is already
            // pooled, so replacing one needs RemoveDatabaseByName first.
            this.name_database_coll.Add(database.Name, database);
        }

        /// <summary>
        /// Returns false when the name was not present, without throwing.
        /// </summary>
        public bool RemoveDatabaseByName(string name)
        {
            return this.name_database_coll.Remove(name);
        }
    }
}
