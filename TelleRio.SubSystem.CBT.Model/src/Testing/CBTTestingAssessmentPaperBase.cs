using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Assessment;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// CBT测试施行、安排、评估和试卷的组合。
    /// </summary>
    public abstract class CBTTestingAssessmentPaperBase
    {
        /// <summary>
        /// 获取试卷。
        /// </summary>
        /// <returns>试卷。</returns>
        public abstract CBTPaperBase GetPaper();


        /// <summary>
        /// 获取测试评估。
        /// </summary>
        /// <returns>测试评估。</returns>
        public abstract CBTAssessmentBase GetAssessment();


        /// <summary>
        /// 获取测试安排。
        /// </summary>
        /// <returns>测试安排。</returns>
        public abstract CBTTestingBase GetTesting();
    }
}
