/*
 * Reads and writes an assessment's using state, which the assessment DAO stores as an integer,
 * converting between that integer and UsingState.UsingStateValue in each direction; the DAO comes
 * from the helper in the other part of this partial class.
 */
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Exception;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    /// <summary>
    /// 考施测状态管理的CBT实现服务 - ITRAssessmentUsingService接口实现
    /// </summary>
    public partial class CBTTRAssessmentUsingService : ITRAssessmentUsingService
    {
        public UsingState.UsingStateValue GetAssessmentUsingState(string testingSID, string assessmentSID)
        {
            ICBTTRAssessmentDAO dao = GetCBTTestingRunAssessmentDAO();

            int intVal = dao.LoadTRAssessmentUsingStateBySID(testingSID, assessmentSID);

            return UsingState.ConvertFromInteger(intVal);
        }

        public void SetAssessmentUsingState(string testingSID, string assessmentSID, UsingState.UsingStateValue usingState)
        {
            ICBTTRAssessmentDAO dao = GetCBTTestingRunAssessmentDAO();

            int intVal = UsingState.ConvertToInteger(usingState);

            int affectLineCount = dao.UpdateTRAssessmentUsingStateBySID(testingSID, assessmentSID, intVal);

            // An update that matches no row for the testing/assessment SID pair throws; any count
            // of one or more is accepted.
            if (affectLineCount < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

    }
}
