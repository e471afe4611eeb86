/*
 * Reads and writes the usage state of one paper within a running assessment, converting between
 * the UsingState enumeration and the integer stored through the assessment-paper DAO. Each call
 * gets a DAO from the factory given to the constructor and identifies the row by testing,
 * assessment and paper SID.
 */
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Exception;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.AssessmentPaper.Imp
{
    /// <summary>
    /// CBT运行中考试试卷使用服务
    /// </summary>
    public class CBTTRAssessmentPaperUsingService : ITRAssessmentPaperUsingService
    {
        /// <summary>
        /// CBT运行中考试试卷使用服务
        /// </summary>
        /// <param name="testingRunDAOFactory">运行中考试DAO提供程序</param>
        public CBTTRAssessmentPaperUsingService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        #region 成员属性

        private ICBTTRDAOFactory testingRunDAOFactory;

        #endregion

        protected ICBTTRAssessmentPaperDAO GetCBTTestingRunAssessmentPaperDAO()
        {
            return testingRunDAOFactory.GetCBTTRAssessmentPaperDAO();
        }

        /// <summary>
        ///  获取试卷的使用状态
        /// </summary>
        /// <param name="testingSID">运行中考试SID</param>
        /// <param name="assessmentSID">运行中评测SID</param>
        /// <param name="paperSID">运行中试卷SID</param>
        /// <returns>试卷使用状态</returns>
        public UsingState.UsingStateValue GetAssessmentPaperUsingState(string testingSID, string assessmentSID, string paperSID)
        {
            var daoCBTTRAP = GetCBTTestingRunAssessmentPaperDAO();
            int usingState = daoCBTTRAP.LoadTRAssessmentPaperUsingStateByPaper(testingSID, assessmentSID, paperSID);
            // The stored integer is mapped back through UsingState.ConvertFromInteger, so this
            // conversion must stay matched with the integer that SetAssessmentPaperUsingState
            // writes.
            return UsingState.ConvertFromInteger(usingState);
        }

        /// <summary>
        /// 设置考试试卷使用状态
        /// </summary>
        /// <param name="testingSID">运行中考试SID</param>
        /// <param name="assessmentSID">运行中评测SID</param>
        /// <param name="paperSID">运行中试卷SID</param>
        /// <param name="usingState">试卷使用状态</param>
        public void SetAssessmentPaperUsingState(string testingSID, string assessmentSID, string paperSID, UsingState.UsingStateValue usingState)
        {
            var daoCBTTRAP = GetCBTTestingRunAssessmentPaperDAO();
            // A result below one means no row matched the three SIDs, and this is reported by
            // throwing rather than ignored; a result above one passes without error.
            if (daoCBTTRAP.UpdateTRAssessmentPaperUsingStateByPaper(testingSID, assessmentSID, paperSID, UsingState.ConvertToInteger(usingState)) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }
    }
}
