/*
 * Looks up candidates of a testing by SID or by test code and checks that a test code exists,
 * fetching a DAO from the factory on each call. Found entities become TRCandidate objects through
 * CBTTRCandidateFactory, together with the testing that testingSource returns for the testing SID.
 * VerifyCandidateTestCode reports a missing code by throwing TRCandidateNotFoundException, which
 * keeps the code it was given.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp
{
    /// <summary>
    /// 应试者查询服务与准考证号校验的CBT实现
    /// </summary>
    public class CBTTRCandidateQueryService : ITRCandidateQueryService, ITRCandidateVerifyService
    {
        private readonly ICBTTRDAOFactory testingRunDAOFactory;
        private readonly ITRTestingSource testingSource;

        public CBTTRCandidateQueryService(ICBTTRDAOFactory testingRunDAOFactory, ITRTestingSource testingSource)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
            this.testingSource = testingSource;
        }

        protected ICBTTRCandidateDAO GetCandidateDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidateDAO();
        }

        public TRCandidate GetCandidateBySID(string candidateSID, string testingSID)
        {
            var entity = GetCandidateDAO().LoadCandidateBySID(candidateSID, testingSID);
            // The testing is fetched only after a candidate is found, so a missing candidate
            // returns null without calling testingSource. The candidate SID comes first and the
            // testing SID second.
            return entity == null ? null : CBTTRCandidateFactory.MakeCandidateFromEntity(entity, testingSource.GetTRTestingBySID(testingSID));
        }

        public TRCandidate GetCandidateByTestCode(string candidateTestCode, string testingSID)
        {
            var entity = GetCandidateDAO().LoadCandidateByTestCode(candidateTestCode, testingSID);
            // Same flow as the lookup by SID, but matched on the test code within the given
            // testing.
            return entity == null ? null : CBTTRCandidateFactory.MakeCandidateFromEntity(entity, testingSource.GetTRTestingBySID(testingSID));
        }

        public IdentifierList GetTestingSIDsByTestCode(string candidateTestCode)
        {
            // Wraps the testing SIDs the DAO loads for the code in an IdentifierList, since one
            // code can belong to several testings.
            return new IdentifierList(GetCandidateDAO().LoadCandidateTestingsByTestCode(candidateTestCode));
        }

        /// <summary>
        /// 准考证号为空或在任何考试场次中都不存在时抛出 TRCandidateNotFoundException
        /// </summary>
        public void VerifyCandidateTestCode(string candidateTestCode)
        {
            // The empty check runs first and short-circuits, so a null or empty code throws
            // without a database call. Otherwise a count of zero throws, and a count of one or
            // more passes.
            if (string.IsNullOrEmpty(candidateTestCode) || GetCandidateDAO().LoadCandidateCountByTestCode(candidateTestCode) < 1)
                throw new TRCandidateNotFoundException(candidateTestCode);
        }
    }

    /// <summary>
    /// 准考证号对应的应试者不存在
    /// </summary>
    public class TRCandidateNotFoundException : TelleRio.SubSystem.CBT.TestingRun.Exception.TRExceptionBase
    {
        public TRCandidateNotFoundException(string candidateTestCode)
            : base(string.Format("Candidate test code not found: {0}", candidateTestCode))
        {
            this.CandidateTestCode = candidateTestCode;
        }

        public string CandidateTestCode { get; protected set; }
    }
}
