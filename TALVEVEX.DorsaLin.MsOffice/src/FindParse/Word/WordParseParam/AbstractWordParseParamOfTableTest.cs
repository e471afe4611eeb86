/*
 * Abstract Word table parameter type adding nothing to AbstractWordParseParamOfTable.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfTableTest : AbstractWordParseParamOfTable
    {
    }
}
