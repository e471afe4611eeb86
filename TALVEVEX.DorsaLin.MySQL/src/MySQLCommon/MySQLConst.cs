/*
 * Question-type names the parser factory matches without regard to case, and the separator
 * characters used to split and join answer strings.
 */
namespace TALVEVEX.DorsaLin.MySQL.MySQLCommon
{
    public class MySQLConst
    {
        public const string QueryRecord = "QueryRecord";

        public const string BlankFilling = "BlankFilling";

        public const string ProgText = "ProgText";

        public const char ColumnSplitChar = '^';
        public const char RowSplitChar = '|';
        public const char FilePathAndConnStrSplitChar = '|';
    }
}
