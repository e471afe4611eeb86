using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    ///    MsAccess操作动作关键字
    /// </summary>
    internal class MsAccessPropKeyEnum
    {
    }

    
}
