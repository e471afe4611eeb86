using System.Collections.Generic;

namespace TelleRio.Tool.Rsync
{
    /// <summary>
    /// Rsync操作集合
    /// </summary>
    public class RsyncOperatorList : List<RsyncOperator>
    {
    }
}
