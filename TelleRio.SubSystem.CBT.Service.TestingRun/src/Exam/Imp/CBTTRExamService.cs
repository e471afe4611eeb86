/*
 * Returns the exams in a given using state. The enum is converted to the integer the DAO query
 * takes, the DAO loads the matching entities, and CBTTRExamFactory turns them into a TRExamList of
 * domain objects.
 */
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Exam.Imp
{
    /// <summary>
    /// 考试服务的CBT实现
    /// </summary>
    public class CBTTRExamService : ITRExamService
    {
        private readonly ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRExamService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        public TRExamList GetTRExamsByUsingState(UsingStateValue usingState)
        {
            return CBTTRExamFactory.MakeTRExamsFromEntities(
                testingRunDAOFactory.GetCBTTRExamDAO().LoadTRExamsByUsingState(UsingState.ConvertToInteger(usingState)));
        }
    }
}
