/*
 * Extends the base parse parameter type with two settable string properties, DbName and
 * TblViewName.
 */
namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam {
	public partial class VfpParseParamOfDataTblView : VfpParseParamOfBase {
		public string DbName { get; set; }
		public string TblViewName { get; set; }
	}
}
