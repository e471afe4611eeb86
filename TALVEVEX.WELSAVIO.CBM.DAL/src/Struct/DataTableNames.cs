/*
 * Maps older constant names onto the table and column names defined elsewhere. Code written
 * against the older names therefore resolves to the same strings at compile time. Most table names
 * come from the SQL Server database class, the testings table name comes from the in-memory data
 * set class, and the assessments name comes from the SQLite class. The column constants forward to
 * the FIELD_NAME_ members declared in the other parts of each partial class.
 */
using TALVEVEX.WELSAVIO.CBM.DAL.Struct.MSSQL;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    /// <summary>
    /// 旧式表名常量(SQL Server 表名)
    /// </summary>
    public static class DataTableNames
    {
        /// <summary>
        /// Because these are const, their values are copied into callers at compile time. If a
        /// source constant changes, every caller must be rebuilt to pick up the new value.
        /// </summary>
        public const string MARKING_CANDIDATE_PAPER_RESULT = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS;
        public const string MARKING_CANDIDATE_UNIT_RESULT = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS;
        public const string MARKING_UNIT = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_UNITS;
    }

    /// <summary>
    /// This static class holds only the testing SID column. It forwards to the FIELD_NAME_ constant
    /// of the partial TABLE_WELSAVIO_CBM_MK_TESTINGS class.
    /// </summary>
    public static class TABLE_FIELD_WELSAVIO_CBM_MK_TESTINGS
    {
        public const string TR_TESTING_SID = TABLE_WELSAVIO_CBM_MK_TESTINGS.FIELD_NAME_TR_TESTING_SID;
    }

    public partial class TABLE_WELSAVIO_CBM_MK_TESTINGS
    {
        /// <summary>内存数据集中的表名</summary>
        public const string TABLE_NAME = ADONet.DS.ADONetDSNCRECBMMKDatabase.TABLE_NAME_WELSAVIO_CBM_MK_TESTINGS;
    }

    public partial class TABLE_WELSAVIO_CBM_MK_UNITS
    {
        /// <summary>
        /// TABLE_NAME and Name hold the same string, so callers using either spelling get the same
        /// table.
        /// </summary>
        public const string TABLE_NAME = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_UNITS;
        public const string Name = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_UNITS;
        public const string SID = FIELD_NAME_SID;
        public const string MK_PAPER = FIELD_NAME_MK_PAPER;
    }

    public partial class TABLE_WELSAVIO_CBM_MK_PAPERS
    {
        public const string Name = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_PAPERS;
        public const string SID = FIELD_NAME_SID;
        public const string MK_TESTING = FIELD_NAME_MK_TESTING;
        public const string PAPER = FIELD_NAME_PAPER;
    }

    public partial class TABLE_WELSAVIO_CBM_MK_ITEMS
    {
        /// <summary>
        /// Each short name equals its FIELD_NAME_ counterpart. The short names are the ones that
        /// query-building code concatenates into SQL text.
        /// </summary>
        public const string Name = NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_ITEMS;
        public const string SID = FIELD_NAME_SID;
        public const string UNIT = FIELD_NAME_UNIT;
        public const string SEQ = FIELD_NAME_SEQ;
        public const string ITEM = FIELD_NAME_ITEM;
        public const string ITEM_NAME = FIELD_NAME_ITEM_NAME;
        public const string SECTION_STRUCT = FIELD_NAME_SECTION_STRUCT;
        public const string SECTION_STRUCT_NAME = FIELD_NAME_SECTION_STRUCT_NAME;
        public const string SECTION_STRUCT_SEQ = FIELD_NAME_SECTION_STRUCT_SEQ;
        public const string SECTION_STRUCT_PARTITION = FIELD_NAME_SECTION_STRUCT_PARTITION;
        public const string SECTION_STRUCT_PARTITION_NAME = FIELD_NAME_SECTION_STRUCT_PARTITION_NAME;
        public const string SECTION_STRUCT_PARTITION_SEQ = FIELD_NAME_SECTION_STRUCT_PARTITION_SEQ;
        public const string ITEM_STRUCT = FIELD_NAME_ITEM_STRUCT;
        public const string ITEM_STRUCT_NAME = FIELD_NAME_ITEM_STRUCT_NAME;
        public const string ITEM_STRUCT_SEQ = FIELD_NAME_ITEM_STRUCT_SEQ;
    }

    /// <summary>
    /// 只有 SQLite 考评 DAO 使用这些常量，所以 Name 是 SQLite 表名
    /// </summary>
    public partial class TABLE_WELSAVIO_CBM_MK_ASSESSMENTS
    {
        public const string Name = SQLite.NCRESQLiteCBMDatabase.TABLE_WELSAVIO_CBM_MK_ASSESSMENTS;
        public const string SID = FIELD_NAME_SID;
        public const string MK_TESTING = FIELD_NAME_MK_TESTING;
        public const string NAME = FIELD_NAME_NAME;
        public const string CODE = FIELD_NAME_CODE;
        public const string MANUAL_EXIST_STATE = FIELD_NAME_MANUAL_EXIST_STATE;
        /// <summary>
        /// This is the column the SQLite assessment DAO filters and deletes on, and also the name
        /// under which it binds the matching parameter.
        /// </summary>
        public const string TR_ASSESSMENT_SID = FIELD_NAME_TR_ASSESSMENT_SID;
    }
}
