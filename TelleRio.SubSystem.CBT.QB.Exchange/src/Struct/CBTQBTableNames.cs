/*
 * String constants for table and column names that SQL text is assembled from, grouped in one
 * static class per table. The groups follow different conventions: the Entity classes give the
 * table in NAME, CBT_QB_ASRS and CBT_QB_PR_PLAY_AUDIOS give it in TABLE_NAME, and TableName
 * gathers two table names apart from their columns. Being const, each value is copied into calling
 * assemblies at compile time, so a change reaches them only after they are rebuilt.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 表名与字段名：各DAO按表名(NAME/TABLE_NAME)与列名拼写SQL
    /// </summary>
    public static class TableName
    {
        public const string CBT_QB_ITEM_RESOURCES_NAME = "CBT_QB_ITEM_RESOURCES";
        public const string CBT_QB_PR_PLAYS_NAME = "CBT_QB_PR_PLAYS";
    }

    public static class EntityCBTQBItemFamilys
    {
        public const string NAME = "CBT_QB_ITEM_FAMILYS";
        /// <summary>
        /// DIV_VAL is the only column listed for this table, so code building SQL for its other
        /// columns needs names from elsewhere.
        /// </summary>
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class EntityCBTQBSubitems
    {
        public const string NAME = "CBT_QB_SUBITEMS";
        public const string SID = "SID";
        public const string ITEM_SID = "ITEM_SID";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class EntityCBTQBInteractions
    {
        public const string NAME = "CBT_QB_INTERACTIONS";
        public const string SID = "SID";
        public const string SEQ = "SEQ";
        public const string SUBITEM_SID = "SUBITEM_SID";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class EntityCBTQBTextEntryInteractions
    {
        public const string NAME = "CBT_QB_TEXTENTRY_INTERACTIONS";
        public const string SID = "SID";
        public const string EXPECTED_LENGTH = "EXPECTED_LENGTH";
        public const string EDIT_MASK = "EDIT_MASK";
        public const string EXPECTED_ROWS = "EXPECTED_ROWS";
        public const string EXPECTED_COLS = "EXPECTED_COLS";
        public const string IS_MULTI_ROW = "IS_MULTI_ROW";
        public const string ENTRY_TYPE = "ENTRY_TYPE";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class EntityCBTQBLeads
    {
        public const string NAME = "CBT_QB_LEADS";
        public const string SID = "SID";
        public const string BODY = "BODY";
        public const string SEQ = "SEQ";
        public const string PAPER_SID = "PAPER_SID";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class CBT_QB_ASRS
    {
        public const string TABLE_NAME = "CBT_QB_ASRS";
        public const string DEF_SID = "DEF_SID";
        public const string SET_SID = "SET_SID";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class CBT_QB_ATTRIBUTE_DEFS
    {
        /// <summary>
        /// This class has no table-name constant, and its NAME holds the column NAME, not a table
        /// name as it does in the Entity classes.
        /// </summary>
        public const string SID = "SID";
        public const string NAME = "NAME";
        public const string DEF_XML = "DEF_XML";
        public const string TYPE = "TYPE";
        public const string APPLY_SCOPE = "APPLY_SCOPE";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class CBT_QB_PR_PLAY_AUDIOS
    {
        public const string TABLE_NAME = "CBT_QB_PR_PLAY_AUDIOS";
        public const string SID = "SID";
        public const string DIV_VAL = "DIV_VAL";
    }

    public static class CBT_QB_TIMING_LINES
    {
        /// <summary>
        /// No table-name constant is given here, only column names.
        /// </summary>
        public const string SID = "SID";
        public const string PAPER_SID = "PAPER_SID";
        public const string DIV_VAL = "DIV_VAL";
    }
}
