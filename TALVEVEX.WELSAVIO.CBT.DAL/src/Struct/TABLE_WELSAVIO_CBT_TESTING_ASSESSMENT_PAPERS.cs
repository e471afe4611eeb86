/*
 * Names the four columns of the testing-assessment-paper table as string constants, with no
 * table-name constant.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS
    {
        public const string FIELD_NAME_PAPER = "PAPER";
        public const string FIELD_NAME_TESTING_ASSESSMENT = "TESTING_ASSESSMENT";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_PAPER_EXTRACT_POLICY = "PAPER_EXTRACT_POLICY";
    }
}
