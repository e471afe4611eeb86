/*
 * Holds the table names used in the SQLite store as string constants, most of them shortened from
 * the longer identifier that names each one. Because they are const, their values are copied into
 * every referencing assembly at compile time. A change therefore only takes effect once those
 * assemblies are rebuilt.
 */
namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct.SQLite
{
    public class NCRESQLiteCBMDatabase
    {
        /// <summary>
        /// Note this differs from the data set table name "WELSAVIO_CBM_MARKING_EXAMS" used by the exam
        /// data access class.
        /// </summary>
        public const string TABLE_WELSAVIO_CBM_MK_EXAMS =
            @"WELSAVIO_CBM_MK_EXAMS";

        public const string TABLE_WELSAVIO_CBM_MK_TESTINGS = @"WELSAVIO_CBM_MK_TTS";
        public const string TABLE_WELSAVIO_CBM_MK_ASSESSMENTS = @"WELSAVIO_CBM_MK_ASSES";
        public const string TABLE_WELSAVIO_CBM_MK_PAPERS = @"WELSAVIO_CBM_MK_PAPES";
        public const string TABLE_WELSAVIO_CBM_MK_UNITS = @"WELSAVIO_CBM_MK_UNITS";
        public const string TABLE_WELSAVIO_CBM_MK_ITEMS = @"WELSAVIO_CBM_MK_ITEMS";
        public const string TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS = @"WELSAVIO_CBM_MK_ITEM_STANS";

        /// <summary>
        /// The three candidate result tables share the abbreviated prefix WELSAVIO_CBM_MK_CAND_.
        /// </summary>
        public const string TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS = @"WELSAVIO_CBM_MK_CAND_PAPE_RSLS";
        public const string TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS = @"WELSAVIO_CBM_MK_CAND_UNIT_RSLS";
        public const string TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES = @"WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS";

        public const string TABLE_WELSAVIO_CBM_MK_MANUAL_MARK_DATA_ENTRIES = @"WELSAVIO_CBM_MK_MNL_MARK_DATA_ENTS";

        public const string TABLE_WELSAVIO_CBM_MK_PROVINCES = @"WELSAVIO_CBM_MK_PROVS";
    }
}
