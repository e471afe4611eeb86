/*
 * Reads testings from the data layer, either by one SID, by a set of SIDs, or by using state; the
 * set and state queries can also be narrowed to one exam. Every query uses a DAO fetched from the
 * factory on that call. CBTTRTestingFactory then turns the loaded entities into domain objects or
 * collections.
 */
using System.Collections.Generic;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 考试场次查询服务的CBT实现
    /// </summary>
    public class CBTTRTestingQueryService : ITRTestingQueryService
    {
        private readonly ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRTestingQueryService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        /// <summary>
        /// This is the one place the testing DAO is obtained; it is protected, so derived classes
        /// can use it too.
        /// </summary>
        protected ICBTTRTestingDAO GetTestingDAO()
        {
            return testingRunDAOFactory.GetCBTTRTestingDAO();
        }

        public TRTesting GetTRTestingBySID(string testingSID)
        {
            var entity = GetTestingDAO().LoadTRTestingBySID(testingSID);
            // An unknown SID returns null instead of passing a null entity to the factory.
            return entity == null ? null : CBTTRTestingFactory.MakeTRTestingFromEntity(entity);
        }

        public ITRTestingCollection GetTRTestingsBySIDs(IEnumerable<string> testingSIDs)
        {
            return CBTTRTestingFactory.MakeTRTestingsFromEntities(GetTestingDAO().LoadTRTestingsBySIDs(testingSIDs));
        }

        public ITRTestingCollection GetTRTestingsBySIDs(string examSID, IEnumerable<string> testingSIDs)
        {
            return CBTTRTestingFactory.MakeTRTestingsFromEntities(GetTestingDAO().LoadTRTestingsByExamAndSIDs(examSID, testingSIDs));
        }

        public ITRTestingCollection GetTRTestingsByUsingState(UsingStateValue usingState)
        {
            // The using state is converted to its integer form because the DAO queries take an
            // integer.
            return CBTTRTestingFactory.MakeTRTestingsFromEntities(GetTestingDAO().LoadTRTestingsByUsingState(UsingState.ConvertToInteger(usingState)));
        }

        public ITRTestingCollection GetTRTestingsByUsingState(string examSID, UsingStateValue usingState)
        {
            return CBTTRTestingFactory.MakeTRTestingsFromEntities(GetTestingDAO().LoadTRTestingsByExamAndUsingState(examSID, UsingState.ConvertToInteger(usingState)));
        }
    }
}
