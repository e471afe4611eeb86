/*
 * Persists and reloads the state of applied assessments and their papers. It turns domain objects
 * into database entities and back, using factory classes, state converters and XML or string
 * serializers, and all storage goes through DAOs taken from one injected factory. Writes to
 * progress and process rows throw when no row is affected, while most other writes return whether
 * at least one row changed. Creation refuses a second enabled record for the same owner and
 * assessment. Paper initialisation inserts timing bundles first and then pages, and the remaining
 * time is worked out from the stored maximum duration and summed timings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using TelleRio.Infrastructure.DataType;
using static TelleRio.Biz.DataField.UsingState;
using static TelleRio.Biz.DataField.ProgressState;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.Exception;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.SubSystem.CBT.Profile;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVApplyAssessmentBLLService
    {
        #region members

        /// <summary>
        /// The service's only state; every DAO is taken from this factory when it is needed, so the
        /// service keeps no DAO references between calls.
        /// </summary>
        private ICBTTRDAOFactory cbtTRDAOFactory;

        #endregion

        #region constructor

        public RVApplyAssessmentBLLService(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            // Stored without a null check; a null factory only fails on the first DAO access, as a
            // NullReferenceException.
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        #endregion

        #region getter

        /// <summary>
        /// Each accessor asks the factory again on every call instead of caching the result; they
        /// are protected, so derived types can reach the same DAOs.
        /// </summary>
        protected ICBTTRApplyAssessmentDAO GetCBTTRAADAO()
        {
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentDAO();
        }

        protected ICBTTRApplyAssessmentPaperDAO GetCBTTRAAPDAO()
        {
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }

        protected ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageDAO();
        }

        protected ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseDAO();
        }

        protected ICBTTRAAPTimingBundleDAO GetCBTTRAAPTimingBundleDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPTimingBundleDAO();
        }

        #endregion

        #region get differentiation objects

        /// <summary>
        /// Loads the owner's records by its SID and converts the whole set through the factory,
        /// passing the testing source on so each result can be resolved against it.
        /// </summary>
        public TestingRunApplyAssessmentList GetApplyAssessmentsByOwner(ITRApplyAssessmentOwner applyAssessmentOwner, 
            ITRTestingSource testingSource)
        {
            // Debug.Assert is compiled out of Release builds; there a null owner fails with a
            // NullReferenceException when its SID is read.
            Debug.Assert(applyAssessmentOwner != null);

            return CBTTRApplyAssessmentFactory.MakeApplyAssessmentsFromEntities(
                GetCBTTRAADAO().LoadApplyAssessmentsByOwner(applyAssessmentOwner.GetTRApplyAssessmentOwnerSID()), testingSource);
        }

        #endregion

        #region apply assessment management

        // Create
        public TRApplyAssessment CreateApplyAssessment(ITRApplyAssessmentOwner applyAssessmentOwner, 
            string assessmentSID, TimeValue timingMaxDuration)
        {
            // These preconditions are only checked in Debug builds; Release lets nulls through to
            // the DAO and factory calls.
            Debug.Assert(applyAssessmentOwner != null);
            Debug.Assert(assessmentSID != null);
            Debug.Assert(timingMaxDuration != null);

            // deny when exists enable apply assessment
            if (ExistsApplyAssessmentByUsingState(applyAssessmentOwner.GetTRApplyAssessmentOwnerSID(),
                assessmentSID, UsingStateValue.Enabled))
            {
                // Only an Enabled record blocks creation, so records in other using states for the
                // same owner and assessment do not stop a new one being added.
                throw TRApplyUsingStateInvalidException.Raise(UsingStateValue.Enabled);
            }

            // The domain object is built first and is the value returned; the inserted entity is
            // derived from it, so both carry the same SID and values.
            TRApplyAssessment applyAssessment = 
                TRApplyAssessment.MakeEnableAssessment(applyAssessmentOwner.GetTRTesting(),
                    applyAssessmentOwner.GetTRApplyAssessmentOwnerSID(), assessmentSID, timingMaxDuration);
            // The insert's return value is not inspected here; creation reports success by
            // returning without an exception.
            GetCBTTRAADAO().InsertApplyAssessment(CBTTRApplyAssessmentFactory.MakeEntityFromApplyAssessment(applyAssessment));

            return applyAssessment;
        }

        public bool SaveApplyAssessmentUsingState(TRApplyAssessment applyAssessment)
        {
            // The enum is stored as its integer value; the result is false when no row has this
            // SID, and no exception is thrown.
            return GetCBTTRAADAO().UpdateApplyAssessmentUsingState(applyAssessment.SID, (int)applyAssessment.UsingState) > 0;
        }

        /// <summary>
        /// Same update as the overload above, but for callers that hold only the SID and not a
        /// loaded object.
        /// </summary>
        public bool SaveApplyAssessmentUsingState(string applyAssessmentSID, UsingStateValue usingState)
        {
            return GetCBTTRAADAO().UpdateApplyAssessmentUsingState(applyAssessmentSID, (int)usingState) > 0;
        }

        public bool SaveApplyAssessmentTimingMaxDuration(string applyAssessmentSID, TimeValue timingMaxDuration)
        {
            Debug.Assert(applyAssessmentSID != null);
            Debug.Assert(timingMaxDuration != null);

            // ToStandard turns the duration into the float form the DAO stores;
            // GetApplyAssessmentTimingMaxDurationBySID reverses this with FromStandard.
            return GetCBTTRAADAO().UpdateApplyAssessmentTimingMaxDuration(applyAssessmentSID,
                timingMaxDuration.ToStandard()) > 0;
        }

        // Get Single
        public TRApplyAssessment GetApplyAssessmentBySID(string applyAssessmentSID, ITRTestingSource testingSource)
        {
            Debug.Assert(applyAssessmentSID != null);

            // What happens when no row matches the SID is left to the factory's handling of the
            // DAO result.
            return CBTTRApplyAssessmentFactory.MakeApplyAssessmentFromEntity(
                GetCBTTRAADAO().LoadApplyAssessmentBySID(applyAssessmentSID), testingSource);
        }

        public TimeValue GetApplyAssessmentTimingMaxDurationBySID(string applyAssessmentSID)
        {
            Debug.Assert(applyAssessmentSID != null);

            ICBTTRApplyAssessmentDAO cbtTRAADAO = GetCBTTRAADAO();
            // The stored float is converted back without an empty-value check, unlike the summed
            // timing in GetApplyAssessmentClockParams.
            float seconds = cbtTRAADAO.LoadApplyAssessmentTimingMaxDurationBySID(applyAssessmentSID);

            return TimeValue.FromStandard(seconds);
        }

        // Query
        public string GetFirstApplyAssessmentSID(string owner,
            string assessmentSID, UsingStateValue usingState)
        {
            // Returns the SID of the earliest-created record matching owner, assessment and using
            // state; unlike the Exists queries below, its arguments are not asserted.
            return GetCBTTRAADAO().LoadFirstApplyAssessmentSIDByOwnerAndAssessmentOrderByCRTime(
                    owner, assessmentSID, (int)usingState);
        }

        public bool ExistsApplyAssessment(string owner, string assessmentSID)
        {
            Debug.Assert(owner != null);
            Debug.Assert(assessmentSID != null);

            // A count above zero means at least one record exists in any state; the two methods
            // below narrow the count by using state or progress state.
            return GetCBTTRAADAO().LoadApplyAssessmentCountByOwnerAndAssessment(owner,
                assessmentSID) > 0;
        }

        public bool ExistsApplyAssessmentByUsingState(string owner, string assessmentSID,
            UsingStateValue usingState)
        {
            Debug.Assert(owner != null);
            Debug.Assert(assessmentSID != null);

            return GetCBTTRAADAO().LoadApplyAssessmentCountByOwnerAndAssessmentAndUsingState(owner,
                assessmentSID, (int)usingState) > 0;
        }

        public bool ExistsApplyAssessmentByProgressState(string owner, string assessmentSID,
            ProgressStateValue progressState)
        {
            Debug.Assert(owner != null);
            Debug.Assert(assessmentSID != null);

            return GetCBTTRAADAO().LoadApplyAssessmentCountByOwnerAndAssessmentAndProgressState(
                owner, assessmentSID, (int)progressState) > 0;
        }

        #endregion

        #region schedule support

        // Read
        public TRApplyAssessmentClockParams GetApplyAssessmentClockParams(string applyAssessmentSID,
            DateTime referTime)
        {
            Debug.Assert(applyAssessmentSID != null);

            // Reads the maximum duration, the progress row for the begin time and the summed
            // timing durations, and derives the remaining time from them. For example, a maximum
            // of 3600 with timings summing to 1200 gives spent 1200 and remaining 2400.
            ICBTTRApplyAssessmentDAO cbtTRAADAO = GetCBTTRAADAO();

            // Params simple.TimingMaxDuration
            float timingMaxDurationSeconds = cbtTRAADAO.LoadApplyAssessmentTimingMaxDurationBySID(applyAssessmentSID); ;

            // Params simple.BeginTime(in progress)
            CBT_TR_APPLY_ASSESSMENT_PROGRESS progressEntity = cbtTRAADAO.LoadApplyAssessmentProgressBySID(applyAssessmentSID);
            // A missing progress row is only caught in Debug; in Release, reading BEGIN_TIME from
            // null throws.
            Debug.Assert(progressEntity != null);

            // Params simple.SupplementaryTime(in process)
            CBT_TR_APPLY_ASSESSMENT_PROCESS processEntity = cbtTRAADAO.LoadApplyAssessmentProcessByApplyAssessmentSID(applyAssessmentSID);
            Debug.Assert(processEntity != null);

            //  Params SpentTimeSeconds
            float spentTimeSeconds = cbtTRAADAO.LoadAATimingDurationSumByAA(applyAssessmentSID);
            // When no timing has been recorded the DAO sum is an empty value, and it is treated as
            // zero; with a maximum of 3600 the remaining time is then the full 3600.
            TimeValue spent = TimeValue.IsEmptyValue(spentTimeSeconds) ? TimeValue.Zero : TimeValue.FromStandard(spentTimeSeconds);

            // Params RemainingTimeSeconds
            float remainingTimeSeconds
                = (TimeValue.FromStandard(timingMaxDurationSeconds) - spent).ToStandard();

            // Result
            TRApplyAssessmentClockParams clockParams 
                = new TRApplyAssessmentClockParams(progressEntity.BEGIN_TIME, timingMaxDurationSeconds,
                spent.ToStandard(), remainingTimeSeconds);

            return clockParams;
        }

        #endregion

        #region progress management

        // Write
        public void SaveApplyAssessmentProgress(TRApplyAssessmentProgress applyAssessmentProgress)
        {
            // The entity is rebuilt from the domain object with its state converted to an integer,
            // and it is written as an update, so the progress row must already exist.
            CBT_TR_APPLY_ASSESSMENT_PROGRESS progressEntity = new CBT_TR_APPLY_ASSESSMENT_PROGRESS(
                applyAssessmentProgress.ApplyAssessment.SID, ProgressState.ConvertToInteger(applyAssessmentProgress.ProgressState),
                applyAssessmentProgress.BeginTime, applyAssessmentProgress.EndTime, applyAssessmentProgress.LastSubmitTime);

            // Zero affected rows means no progress row exists for this SID, and that is raised as
            // an exception rather than returned as false.
            if (GetCBTTRAADAO().UpdateApplyAssessmentProgress(progressEntity) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public void UpdateApplyAssessmentProgressState(string applyAssessmentSID, ProgressStateValue progressState)
        {
            // Updates only the state column; as with the full save, a missing row throws instead
            // of returning a result.
            if (GetCBTTRAADAO().UpdateApplyAssessmentProgressState(applyAssessmentSID,
                ProgressState.ConvertToInteger(progressState)) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public void UpdateApplyAssessmentLastSubmitTime(string applyAssessmentSID, DateTime lastSubmitTime)
        {
            // Updates only the last submit time, with the same rule that exactly one row must be
            // affected.
            if (GetCBTTRAADAO().UpdateApplyAssessmentLastSubmitTimeBySID(applyAssessmentSID, lastSubmitTime) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        // Read
        public TRApplyAssessmentProgress GetApplyAssessmentProgressBySID(string applyAssessmentSID,
            ITRApplyAssessmentSource applyAssessmentSource)
        {
            CBT_TR_APPLY_ASSESSMENT_PROGRESS progressEntity = GetCBTTRAADAO().LoadApplyAssessmentProgressBySID(applyAssessmentSID);
            // Returns null when no progress row exists, so callers must handle a record that has
            // no progress yet.
            if (progressEntity == null)
            {
                return null;
            }
            else
            {
                // The owning record is resolved through the caller's source, using the SID stored
                // in the row, and is not loaded from the database here.
                TRApplyAssessmentProgress apRes = new TRApplyAssessmentProgress(
                    applyAssessmentSource.GetTRApplyAssessmentBySID(progressEntity.APPLY_ASSESSMENT),
                    ProgressState.ConvertFromInteger(progressEntity.PROGRESS_STATE), progressEntity.BEGIN_TIME,
                    progressEntity.END_TIME,progressEntity.LAST_SUBMIT_TIME);

                return apRes;
            }
        }

        public ProgressStateValue GetApplyAssessmentProgressStateBySID(string applyAssessmentSID)
        {
            // Converts the stored integer back to the enum; how a missing row comes back is up to
            // the DAO.
            return ProgressState.ConvertFromInteger(GetCBTTRAADAO().LoadApplyAssessmentProgressStateBySID(applyAssessmentSID));
        }

        #endregion

        #region process management

        public void SaveApplyAssessmentProcess(TRApplyAssessmentProcess applyAssessmentProcess)
        {
            ICBTTRApplyAssessmentDAO cbtTRAADAO = GetCBTTRAADAO();

            // The process is turned into an entity by its factory and written as an update; zero
            // affected rows throws.
            if (cbtTRAADAO.UpdateApplyAssessmentProcess(CBTTRApplyAssessmentProcessFactory.MakeEntityFromTestingRunApplyAssessmentProcess(applyAssessmentProcess)) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public TRApplyAssessmentProcess GetApplyAssessmentProcessBySID(string applyAssessmentSID, 
            ITRApplyAssessmentSource applyAssessmentSource)
        {
            ICBTTRApplyAssessmentDAO cbtTRAADAO = GetCBTTRAADAO();

            // The entity is passed straight to the factory together with the caller's source,
            // which resolves the owning record.
            return CBTTRApplyAssessmentProcessFactory.MakeTestingRunApplyAssessmentProcessFromEntity
                (cbtTRAADAO.LoadApplyAssessmentProcessByApplyAssessmentSID(applyAssessmentSID), applyAssessmentSource);
        }

        #endregion

        #region apply assessment paper management

        // Create
        public bool AddApplyAssessmentPaper(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            // Returns true when the insert reports at least one row.
            return GetCBTTRAAPDAO().InsertApplyAssessmentPaper(
                CBTTRApplyAssessmentPaperFactory.MakeEntityFromApplyAssessmentPaper(applyAssessmentPaper)) > 0;
        }

        // Get Single
        public TRApplyAssessmentPaper GetApplyAssessmentPaperBySID(string applyAssessmentPaperSID, ITRTestingSource testingSource)
        {
            // Both paper lookups pass null as the factory's second argument and rely on the
            // testing source to resolve the paper.
            return CBTTRApplyAssessmentPaperFactory.MakeApplyAssessmentPaperFromEntity(
                GetCBTTRAAPDAO().LoadApplyAssessmentPaperBySID(applyAssessmentPaperSID), null, testingSource);
        }

        public TRApplyAssessmentPaper GetApplyAssessmentPaper(string applyAssessmentSID, 
            string paperSID, ITRTestingSource testingSource)
        {
            return CBTTRApplyAssessmentPaperFactory.MakeApplyAssessmentPaperFromEntity(
                GetCBTTRAAPDAO().LoadApplyAssessmentPaperByApplyAssessmentAndPaper(applyAssessmentSID,
                paperSID), null, testingSource);
        }

        // Query
        public string GetApplyAssessmentPaperSID(string applyAssessmentSID,
            string paperSID)
        {
            // Looks up only the SID of the paper record for an assessment and paper pair, without
            // building a domain object.
            return GetCBTTRAAPDAO().LoadApplyAssessmentPaperSIDByApplyAssessmentAndPaper(
                    applyAssessmentSID, paperSID);
        }

        public List<String> GetApplyAssessmentPaperSIDs(string applyAssessmentSID)
        {
            // Returns the SIDs of all paper records under one applied assessment, as the DAO lists
            // them.
            return GetCBTTRAAPDAO().LoadApplyAssessmentPaperSIDsByApplyAssessment(
                    applyAssessmentSID);
        }

        #endregion

        #region apply assessment paper init

        // Create
        public void InitApplyAssessmentPaper(TRApplyAssessmentPaper applyAssessmentPaper,
            PaperPage paperPage, PaperTiming paperTiming)
        {
            // timing
            ICBTTRAAPTimingBundleDAO cbtTRAAPTimingBundleDAO = GetCBTTRAAPTimingBundleDAO();

            // Every timing bundle of the paper's timing becomes an entity tied to the given paper
            // record, and each is inserted before any page.
            IEnumerable<CBT_TR_AAP_TIMING_BUNDLE> timingBundleEntities = CBTTRAAPTimingBundleFactory.MakeEntitiesFromTimingBundles(
                paperTiming.EnumTimingBundles(), applyAssessmentPaper);

            foreach (CBT_TR_AAP_TIMING_BUNDLE timingBundleEntity in timingBundleEntities)
            {
                // Rows are inserted one at a time, and the insert results are not inspected.
                cbtTRAAPTimingBundleDAO.InsertTimingBundle(timingBundleEntity);
            }

            // page
            ICBTTRAAPPageDAO cbtTRAAPPageDAO = GetCBTTRAAPPageDAO();

            // Page entities are keyed by the paper record's SID and built from every page in the
            // paper's page set.
            List<CBT_TR_AAP_PAGE> pageEntities = CBTTRAAPPageFactory.MakeEntitiesFromAAPPages(applyAssessmentPaper.SID, paperPage.GetPageSet().EnumPages());

            foreach (CBT_TR_AAP_PAGE pageEntity in pageEntities)
            {
                cbtTRAAPPageDAO.InsertAAPPage(pageEntity);
            }
        }

        // Create
        public void InitApplyAssessmentPaper(string aapSID,
            PaperPage paperPage, PaperTiming paperTiming)
        {
            // timing
            ICBTTRAAPTimingBundleDAO cbtTRAAPTimingBundleDAO = GetCBTTRAAPTimingBundleDAO();

            // Same sequence as the overload above, except that the timing factory receives only
            // the SID instead of the paper object.
            IEnumerable<CBT_TR_AAP_TIMING_BUNDLE> timingBundleEntities = CBTTRAAPTimingBundleFactory.MakeEntitiesFromTimingBundles(
                paperTiming.EnumTimingBundles(), aapSID);

            foreach (CBT_TR_AAP_TIMING_BUNDLE timingBundleEntity in timingBundleEntities)
            {
                cbtTRAAPTimingBundleDAO.InsertTimingBundle(timingBundleEntity);
            }

            // page
            ICBTTRAAPPageDAO cbtTRAAPPageDAO = GetCBTTRAAPPageDAO();

            List<CBT_TR_AAP_PAGE> pageEntities = CBTTRAAPPageFactory.MakeEntitiesFromAAPPages(aapSID, paperPage.GetPageSet().EnumPages());

            foreach (CBT_TR_AAP_PAGE pageEntity in pageEntities)
            {
                cbtTRAAPPageDAO.InsertAAPPage(pageEntity);
            }
        }

        #endregion

        #region preprocess result

        public TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID)
        {
            // Each stored row holds one paper's preprocess result as XML; together they make up
            // the result for the whole assessment.
            List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> aappEntities =
                GetCBTTRAAPDAO().LoadApplyAssessmentPaperPreprocessesByApplyAssessment(applyAssessmentSID);

            // With no rows the method returns null instead of an empty result, so callers can tell
            // that nothing has been preprocessed yet.
            if (aappEntities.Count == 0)
            {
                return null;
            }

            TRAssessmentPreprocessResult preprocessResult = new TRAssessmentPreprocessResult();

            foreach (CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS aappEntity in aappEntities)
            {
                // Results are deserialized from XML and appended in the order the DAO returns the
                // rows.
                preprocessResult.PaperPreprocessResults.Add(TRPaperPreprocessResult.LoadFromXml(aappEntity.PREPROCESS_RESULT));
            }

            return preprocessResult;
        }

        public TRPaperPreprocessResult GetApplyAssessmentPaperPreprocessResultBySID(string applyAssessmentPaperSID)
        {
            CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS aappEntity =
                GetCBTTRAAPDAO().LoadApplyAssessmentPaperPreprocessBySID(applyAssessmentPaperSID);

            // A missing row gives null, and otherwise the single paper's XML is deserialized.
            return aappEntity == null ? null
                : TRPaperPreprocessResult.LoadFromXml(aappEntity.PREPROCESS_RESULT);
        }

        public bool SaveApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID,
            TRPaperPreprocessResult preprocessResult)
        {
            // The result is serialized to XML and written as an update, so the preprocess row must
            // already exist, or the method returns false.
            CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS aappEntity = new CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS(
                applyAssessmentPaperSID, TRPaperPreprocessResult.SaveToXml(preprocessResult));

            return GetCBTTRAAPDAO().UpdateApplyAssessmentPaperPreprocess(aappEntity) > 0;
        }

        #endregion

        #region extract result

        /// <summary>
        /// Builds a dictionary keyed by paper SID, and each stored extract string is deserialized
        /// against its paper definition. Unlike the preprocess result, no rows give an empty
        /// dictionary, not null.
        /// </summary>
        public TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(
            string applyAssessmentSID, TRAssessment assessment)
        {
            Debug.Assert(applyAssessmentSID != null);
            Debug.Assert(assessment != null);

            List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> aappExtractEntities =
                GetCBTTRAAPDAO().LoadApplyAssessmentPaperExtractsByApplyAssessment(applyAssessmentSID);

            TRPaperExtractResultDictionary paperExtractResults =
                new TRPaperExtractResultDictionary();

            foreach (CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT aappExtractEntity 
                in aappExtractEntities)
            {
                // The paper is looked up in the supplied assessment using the row's PAPER column,
                // so the assessment must contain every paper that has a stored extract.
                TRPaper paper = assessment.Papers.GetBySID(aappExtractEntity.PAPER);
                // In Release a paper missing from the assessment is not caught here, and null is
                // passed on to the loader.
                Debug.Assert(paper != null);

                TRPaperExtractResult extractResult = CBTProfileFacade.LoadTestingRunPaperExtractResultFromString(
                    aappExtractEntity.EXTRACT_RESULT, paper);

                paperExtractResults.SaveTRPaperExtractResult(aappExtractEntity.PAPER,
                    extractResult);
            }

            return paperExtractResults;
        }

        public bool SaveApplyAssessmentPaperExtractResult(string applyAssessmentPaperSID,
            TRPaperExtractResult extractResult, TRPaperExtractResult.ExtInfo extractResultExtInfo)
        {
            Debug.Assert(extractResult != null);
            Debug.Assert(extractResultExtInfo != null);

            // The interaction count from the extra info is stored next to the serialized result,
            // so GetAAPExtractResultInteractionCount can read it without deserializing.
            CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT paperExtractEntity =
                new CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT(applyAssessmentPaperSID,
                CBTProfileFacade.SaveTestingRunPaperExtractResultToString(extractResult),
                extractResultExtInfo.InteractionCount);

            // Written as an update; false means no extract row exists for this paper record SID.
            return GetCBTTRAAPDAO().UpdateApplyAssessmentPaperExtract(paperExtractEntity) > 0;
        }

        public int GetAAPExtractResultInteractionCount(string applyAssessmentPaperSID)
        {
            return GetCBTTRAAPDAO().LoadAAPExtrRsltInteractionCountBySID(applyAssessmentPaperSID);
        }

        #endregion

        #region apply assessment paper progress management

        // Write
        public void SaveApplyAssessmentPaperProgress(TRApplyAssessmentPaperProgress applyAssessmentPaperProgress)
        {
            // Paper progress is built like assessment progress, but it has no last submit time.
            CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS progressEntity = new CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS(
                applyAssessmentPaperProgress.ApplyAssessmentPaper.SID, ProgressState.ConvertToInteger(applyAssessmentPaperProgress.ProgressState),
                applyAssessmentPaperProgress.BeginTime, applyAssessmentPaperProgress.EndTime);

            // Testing for zero affected rows has the same effect here as the less-than-one test
            // used for assessment progress.
            if (GetCBTTRAAPDAO().UpdateApplyAssessmentPaperProgress(progressEntity) == 0)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        // Read
        public TRApplyAssessmentPaperProgress GetApplyAssessmentPaperProgressBySID(string applyAssessmentPaperSID,
            ITRApplyAssessmentPaperSource applyAssessmentPaperSource)
        {
            CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS progressEntity = GetCBTTRAAPDAO().
                LoadApplyAssessmentPaperProgressBySID(applyAssessmentPaperSID);
            // Returns null when the paper record has no progress row.
            if (progressEntity == null)
            {
                return null;
            }
            else
            {
                // The paper record is resolved through the caller's source, using the SID stored
                // in the row.
                TRApplyAssessmentPaperProgress appRes = new TRApplyAssessmentPaperProgress(
                    applyAssessmentPaperSource.GetTRApplyAssessmentPaperBySID(progressEntity.APPLY_ASSESSMENT_PAPER),
                    ProgressState.ConvertFromInteger(progressEntity.PROGRESS_STATE), progressEntity.BEGIN_TIME,
                    progressEntity.END_TIME);

                return appRes;
            }
        }

        public List<TRApplyAssessmentPaperProgress> GetApplyAssessmentPaperProgressesByApplyAssessmentSID(string applyAssessmentSID)
        {
            List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS> progressEntities = GetCBTTRAAPDAO().
                LoadApplyAssessmentPaperProgressesByApplyAssessment(applyAssessmentSID);

            // Unlike the single lookup, this method ignores any caller source and resolves each
            // paper record through the shared instance returned by GetInstance.
            ITRApplyAssessmentPaperSource tempApplyAssessmentPaperSource =
                TempObjectTRApplyAssessmentPaperSource.GetInstance();

            List<TRApplyAssessmentPaperProgress> apProgresses =
                new List<TRApplyAssessmentPaperProgress>();

            // One progress object is built per row, in DAO order; no rows give an empty list, not
            // null.
            foreach (CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS progressEntity in progressEntities)
            {
                TRApplyAssessmentPaperProgress apProgress =
                    new TRApplyAssessmentPaperProgress(
                    tempApplyAssessmentPaperSource.GetTRApplyAssessmentPaperBySID(progressEntity.APPLY_ASSESSMENT_PAPER),
                    ProgressState.ConvertFromInteger(progressEntity.PROGRESS_STATE), progressEntity.BEGIN_TIME,
                    progressEntity.END_TIME);

                apProgresses.Add(apProgress);
            }

            return apProgresses;
        }

        #endregion

        #region UI-section sheet setting

        public string GetAAPUISectionSheetSettingContent(string aapSID)
        {
            // The setting content is returned as the raw string stored for the paper record, with
            // no parsing.
            return GetCBTTRAAPDAO().LoadAAPUISectionSheetSettingByAAP(aapSID);
        }

        public bool SaveAAPUISectionSheetSettingContent(string aapSID,
            string uiSectionSheetSettingContent)
        {
            // Stores the content as given; the result is false when no row exists for the paper
            // record SID.
            return GetCBTTRAAPDAO().UpdateAAPUISectionSheetSettingByAAP(aapSID,
                uiSectionSheetSettingContent) > 0;
        }

        #endregion
    }
}
