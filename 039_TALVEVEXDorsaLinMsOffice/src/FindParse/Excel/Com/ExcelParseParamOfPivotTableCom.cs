using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
	/// <summary>
	/// Office-automation variant of the pivot-table parameters, adding nothing but a logger.
	/// </summary>
	public class ExcelParseParamOfPivotTableCom : AbstracExcelParamOfPivotTable
	{
        /// <summary>
        /// The logger name repeats this class's full name, so renaming the class means updating
        /// this string too.
        /// </summary>
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com.ExcelParseParamOfPivotTableCom");
		public ExcelParseParamOfPivotTableCom()
		{

		}
	}
}
