/*
 * Supplies testing-run assessments to the marking side, reading through a shared cache and loading
 * from the CBT data layer on a miss. GetAssessmentBySID checks the cache, then holds a mutex,
 * checks again, loads and saves to the cache, so concurrent misses within one service instance
 * load an assessment once. The batch lookup repeats that path for each SID, while the per-testing
 * query only asks the cache service.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKTRAssessmentServiceImp : INCREMKTRAssessmentService, ITRAssessmentQueryService
    {
        private readonly ICBTTRDAOFactory cbtTRDAOFactory;

        private readonly ITRAssessmentCacheService testingRunAssessmentCacheService;
        private readonly ITRPaperLookupPathCollection testingRunPaperLookupPathCollection;
        /// <summary>
        /// Guards the load-and-save step of GetAssessmentBySID; being unnamed, it serialises
        /// threads of this instance only, and it must be released by the thread that took it.
        /// </summary>
        private readonly Mutex assessmentCacheLoadMutex;

        public NCREMKTRAssessmentServiceImp(ICBTTRDAOFactory cbtTRDAOFactory, ITRAssessmentCacheService testingRunAssessmentCacheService, ITRPaperLookupPathCollection testingRunPaperLookupPathCollection)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.testingRunAssessmentCacheService = testingRunAssessmentCacheService;
            this.testingRunPaperLookupPathCollection = testingRunPaperLookupPathCollection;

            assessmentCacheLoadMutex = new Mutex();
        }

        protected ITRAssessmentCacheService GetTestingRunAssessmentCacheService()
        {
            return testingRunAssessmentCacheService;
        }

        protected ITRAssessmentLoadService GetTestingRunAssessmentLoadService()
        {
            // A new load service is built on each call from the same path collection and DAO
            // factory.
            return new CBTTRAssessmentLoadService(testingRunPaperLookupPathCollection, cbtTRDAOFactory);
        }

        protected TRAssessment LoadAssessment(string testingSID, string assessmentSID)
        {
            ITRAssessmentLoadService assessmentLoadService = GetTestingRunAssessmentLoadService();
            TRAssessment assessment = assessmentLoadService.LoadAssessment(testingSID, assessmentSID);
            // Debug builds stop here on a null result; release builds pass null back to the
            // caller's check.
            Debug.Assert(assessment != null);
            return assessment;
        }

        #region INCREMKTRAssessmentService Members

        public TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID)
        {
            ITRAssessmentCacheService assessmentCacheService = GetTestingRunAssessmentCacheService();
            TRAssessment assessment = assessmentCacheService.GetAssessmentBySID(testingSID, assessmentSID);

            if (assessment != null)
            {
                return assessment;
            }

            //数据没有缓存
            assessmentCacheLoadMutex.WaitOne();
            try
            {
                //再次判断
                assessment = assessmentCacheService.GetAssessmentBySID(testingSID, assessmentSID);

                // Second cache check once the mutex is held: another thread may have loaded and
                // cached this assessment while this one waited.
                if (assessment != null)
                {
                    return assessment;
                }

                //调用数据载入服务
                assessment = LoadAssessment(testingSID, assessmentSID);
                if (assessment == null)
                {
                    // Throws instead of returning null, so every path out of this method yields a
                    // non-null assessment or an exception.
                    throw TRAssessmentNotFoundException.Raise(assessmentSID);
                }

                assessmentCacheService.SaveAssessment(testingSID, assessment);
                return assessment;
            }
            finally
            {
                // Released in finally so an exception from the load or the cache save does not
                // leave other threads blocked on the mutex.
                assessmentCacheLoadMutex.ReleaseMutex();
            }
        }

        public TRAssessmentList GetAssessmentsBySIDs(string testingSID, IEnumerable<string> assessmentSIDs)
        {
            TRAssessmentList assessments = new TRAssessmentList();
            foreach (string assessmentSID in assessmentSIDs)
            {
                // A SID that cannot be found makes GetAssessmentBySID throw, which ends the whole
                // batch; found results keep the input order.
                TRAssessment assessment = GetAssessmentBySID(testingSID, assessmentSID);

                if (assessment != null)
                {
                    assessments.Add(assessment);
                }
            }
            return assessments;
        }

        public ITRAssessmentCollection GetAssessmentsByTesting(string testingSID)
        {
            ITRAssessmentCacheService assessmentCacheService = GetTestingRunAssessmentCacheService();
            // Unlike GetAssessmentBySID, nothing here loads into the cache; the result is whatever
            // the cache service returns for this testing.
            return assessmentCacheService.GetAssessmentsByTesting(testingSID);
        }

        #endregion
    }
}
