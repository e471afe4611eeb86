/*
 * Declares the six session action families. Make builds each one from a code, a display name, and
 * the action type's full name and assembly name, then registers it in SessionActionFamily.Familys.
 * Registration runs during static field initialization, in declaration order, no later than the
 * first read of any of these fields.
 */
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.SubSystem.CBT.TestingRun.Session.Extends;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 测试运行会话操作族：六种会话操作，首次使用时登记到 SessionActionFamily.Familys。
    /// </summary>
    public static class TRSessionActionFamily
    {
        public static readonly SessionActionFamily BeginAssessment = Make<BeginAssessmentTestingSessionAction>("01", "评估开始");
        public static readonly SessionActionFamily EndAssessment = Make<EndAssessmentTestingSessionAction>("02", "评估结束");
        public static readonly SessionActionFamily BeginPaper = Make<BeginPaperTestingSessionAction>("03", "试卷开始");
        public static readonly SessionActionFamily EndPaper = Make<EndPaperTestingSessionAction>("04", "试卷结束");
        public static readonly SessionActionFamily CloseSession = Make<CloseSessionTestingSessionAction>("05", "关闭会话");
        public static readonly SessionActionFamily CreateSessionTrace = Make<CreateSessionTraceTestingSessionAction>("06", "创建会话追溯");

        /// <summary>
        /// Registers before returning, so each field's family is already in Familys by the time
        /// that field can be read.
        /// </summary>
        private static SessionActionFamily Make<T>(string code, string name)
        {
            SessionActionFamily family = new SessionActionFamily(code, name, ReflectHelper.GetTypeFullName<T>(), ReflectHelper.GetTypeAssemblyName<T>());
            SessionActionFamily.Familys.Regist(family);
            return family;
        }
    }
}
