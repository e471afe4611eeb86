/*
 * Gives the data table or view parse parameter a logger and a one-line description that joins its
 * property key, database name and table or view name.
 */
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    public partial class VfpParseParamOfDataTblView: VfpParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("VfpParseParamOfDataTblView");

        public VfpParseParamOfDataTblView()
        {
        }

        public override string GetFindParseParamToString()
        {
            // A null part shows as empty quotes in the text.
            return "属性键:'" + PropKey + "';数据库:'" + DbName + "';表或视图:'" + TblViewName + "'";
        }
    }

}
