using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 测试运行会话列表
    /// </summary>
    public class TRSessionList : List<TRSession>
    {
    }
}
