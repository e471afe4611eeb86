using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
	/// <summary>
	/// Concrete font parameters; it sits in the Com namespace although its file is elsewhere.
	/// </summary>
	public class ExcelParseParamOfParaFont : AbstracExcelParamOfParaFont
	{
		public ExcelParseParamOfParaFont()
		{

		}
	}
}
