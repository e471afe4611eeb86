using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;
using TALVEVEX.DorsaLin.Extend;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    public partial class VfpParseParamOfDataTblView: VfpParseParamOfBase
    {
        /// <summary>
        /// Logger is per instance, named after this class so its entries can be told apart from
        /// other parse parameter kinds.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("VfpParseParamOfDataTblView");

        public VfpParseParamOfDataTblView()
        {
        }

    }

}
