/*
 * Serves test-run assessments from a cache and loads a missing one from the database on first
 * request, then caches it. GetAssessmentBySID checks the cache without locking, then takes a
 * mutex, checks again and loads only if the assessment is still absent, so concurrent callers
 * asking for a missing assessment load it once. Lookups by testing read only the cache.
 */
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKTMAssessmentServiceImp : INCREMKTMAssessmentService, ITRAssessmentQueryService
    {
        private INCRECBTDAOFactory cbtTMDAOFactory;
        private ITRAssessmentCacheService trAssessmentCacheService;
        private ITRPaperLookupPathCollection trPaperLookupPathCollection;
        /// <summary>
        /// This unnamed mutex is created per instance and serialises every cache miss of this
        /// service, whatever the assessment SID.
        /// </summary>
        private Mutex trAssessmentCacheLoadMutex;
             
        public NCREMKTMAssessmentServiceImp(
            INCRECBTDAOFactory cbtTMDAOFactory,
            ITRAssessmentCacheService trAssessmentCacheService,
            ITRPaperLookupPathCollection trPaperLookupPathCollection)
        {
            this.cbtTMDAOFactory = cbtTMDAOFactory;
            this.trAssessmentCacheService = trAssessmentCacheService;
            this.trPaperLookupPathCollection = trPaperLookupPathCollection;

            trAssessmentCacheLoadMutex = new Mutex();
        }

        protected ITRAssessmentCacheService GetTRAssessmentCacheService()
        {
            return trAssessmentCacheService;
        }

        /// <summary>
        /// Builds a new load service for each load.
        /// </summary>
        protected ITRAssessmentLoadService GetTRAssessmentLoadService()
        {
            return new NCREMKTMTRAssessmentLoadServiceImp(cbtTMDAOFactory, trPaperLookupPathCollection);
        }

        protected TRAssessment LoadAssessment(string testingSID, string assessmentSID)
        {
            ITRAssessmentLoadService trAssessmentLoadService = GetTRAssessmentLoadService();
            TRAssessment trAssessment = trAssessmentLoadService.LoadAssessment(testingSID, assessmentSID);
            // The assert fires only in debug builds; GetAssessmentBySID still checks for null and
            // throws.
            Debug.Assert(trAssessment != null);
            return trAssessment;
        }

        public TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID)
        {
            ITRAssessmentCacheService trAssessmentCacheService = GetTRAssessmentCacheService();
            TRAssessment trAssessment = trAssessmentCacheService.GetAssessmentBySID(testingSID, assessmentSID);
            if (trAssessment != null)
                return trAssessment;

            // Another thread may have loaded and saved the same assessment while this one waited,
            // so the cache is read again before loading.
            trAssessmentCacheLoadMutex.WaitOne();
            try
            {
                trAssessment = trAssessmentCacheService.GetAssessmentBySID(testingSID, assessmentSID);
                if (trAssessment != null)
                    return trAssessment;

                trAssessment = LoadAssessment(testingSID, assessmentSID);
                if (trAssessment == null)
                    throw TRAssessmentNotFoundException.Raise(assessmentSID);

                trAssessmentCacheService.SaveAssessment(testingSID, trAssessment);
                return trAssessment;
            }
            finally
            {
                // Releasing in finally means a load that throws does not leave the mutex held;
                // WaitOne and ReleaseMutex must run on the same thread, which holds because both
                // are in this method.
                trAssessmentCacheLoadMutex.ReleaseMutex();
            }
        }

        public TRAssessmentList GetAssessmentsBySIDs(string testingSID, IEnumerable<string> assessmentSIDs)
        {
            TRAssessmentList trAssessmentList = new TRAssessmentList();
            // A SID that is neither cached nor loadable makes GetAssessmentBySID throw, which ends
            // the whole call.
            foreach (string assessmentSID in assessmentSIDs)
            {
                TRAssessment trAssessment = GetAssessmentBySID(testingSID, assessmentSID);
                if (trAssessment != null)
                    trAssessmentList.Add(trAssessment);
            }

            return trAssessmentList;
        }

        public ITRAssessmentCollection GetAssessmentsByTesting(string testingSID)
        {
            ITRAssessmentCacheService trAssessmentCacheService = GetTRAssessmentCacheService();
            // Skips the mutex and the load path and returns whatever the cache service gives for
            // the testing.
            return trAssessmentCacheService.GetAssessmentsByTesting(testingSID);
        }

    }
}
