using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    /// <summary>
    /// Office-automation variant of the table parameters, with nothing of its own.
    /// </summary>
    public class ExcelParseParamOfTableCom : AbstracExcelParamOfTable
	{
		public ExcelParseParamOfTableCom()
		{

		}
	}
}
