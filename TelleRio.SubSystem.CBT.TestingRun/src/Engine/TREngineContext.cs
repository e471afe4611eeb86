
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine
{
    /// <summary>
    /// 测试执行器上下文。
    /// </summary>
    public class TREngineContext
    {
    }
}
