/*
 * Declares one accessor per data-access contract, so callers obtain every DAO from a single
 * factory. The interface names only the return types; construction, sharing and lifetime of the
 * returned objects are left to its implementations.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// 应用案例DAO工厂接口
    /// </summary>
    public interface INCRECBTDAOFactory
    {
        /// <summary>
        /// This contract comes from the TelleRio namespace imported above, unlike the others, which
        /// come from this namespace.
        /// </summary>
        ICommandExecuteDAO GetCommandExecuteDAO();
        INCRECBTManagerDAO GetCBTManagerDAO();
        INCRETestCandidateDAO GetTestCandidateDAO();
        INCRECBTTestingCandidateDAO GetCBTTestingCandidateDAO();
        INCRECBTTestingPaperDAO GetCBTPaperDAO();
        INCRECBTTestingAssessmentDAO GetCBTTestingAssessmentDAO();
		INCRECBTTestingAssessmentPaperDAO GetCBTTestingAssessmentPaperDAO();		
        INCRECBTTestingOpenDAO GetCBTTestingOpenDAO();
        INCRECBTTestingArrangeDAO GetCBTTestingArrangeDAO();
        INCRECBTExamDAO GetCBTExamDAO();
        INCRECBTTestingDAO GetCBTTestingDAO();
        INCRECBTTestingCenterDAO GetCBTTestingCenterDAO();
        INCRECBTTestingRoomDAO GetCBTTestingRoomDAO();
        INCRECBTTestingPublishLogEntryDAO GetCBTTestingPublishLogEntryDAO();

        INCRECBTTestingRecycleLogEntryDAO GetCBTTestingRecycleLogEntryDAO();
        INCRECBTTestingRecycleDAO GetCBTTestingRecycleDAO();

        INCRECBTTestingRecycleCombinDAO GetCBTTestingRecycleCombinDAO();
        INCRECBTTestingStatTraceDAO GetCBTTestingStateTraceDAO();

        INCRECBTTestingAccountRoleDAO GetCBTTestingAccountRoleDAO();

        INCRECBTTestingSettingDAO GetCBTTestingSettingDAO();

        INCRERecycleCandidateDataDeleteDAO GetRecycleCandidateDataDeleteDAO(); 

        INCRECBTTestingRunResourceDAO GetCBTTestingRunResourceDAO();
    }
}
