/*
 * Stores and loads candidates' marking results as a three-level tree: paper results, the unit
 * results under each, and the answer entries under each unit result. Saving walks a batch of
 * trees, turns each node into a row with the entity converters, and inserts the rows level by
 * level with parents first. Loading runs up to three reader passes: it builds paper results first,
 * then hangs unit results and entries on their in-memory parents by SID. Each working remover
 * deletes entries, then unit results, then paper results. Every DAO comes from the factory given
 * to the constructor, and several interface members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Biz.DataField;
using System.Diagnostics;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 考生试卷成绩-服务接口实现
    /// </summary>
    public class NCREMKCandidatePaperResultServiceImp : INCREMKCandidatePaperResultService
    {
        /// <summary>
        /// The factory that every DAO getter reads from. It is set once by the constructor and not
        /// reassigned, so all calls on this instance get their DAOs from the same factory.
        /// </summary>
        private INCRECBMMKDAOFactory cbmMKDAOFactory;

        #region 构造方法

        /// <summary>
        /// The factory is stored as given. A null factory is not caught here; it only fails when
        /// the first operation asks it for a DAO.
        /// </summary>
        public NCREMKCandidatePaperResultServiceImp(INCRECBMMKDAOFactory cbmMKDAOFactory)
        {
            this.cbmMKDAOFactory = cbmMKDAOFactory;
        }

        #endregion

        #region 属性

        /// <summary>
        /// The three getters forward to the factory on each call and cache nothing, so whether
        /// repeated calls share a DAO instance is up to the factory. Each public operation fetches
        /// the DAOs it needs once at its start and then uses those locals throughout.
        /// </summary>
        protected INCRECBMMKCandidatePaperResultDAO GetNCRECBMMarkingCandidatePaperResultDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingCandidatePaperResultDAO();
        }

        /// <summary>
        /// Unit-result DAO, the middle level of the tree. Every save, tree load and working remover
        /// uses it.
        /// </summary>
        protected INCRECBMMKCandidateUnitResultDAO GetNCRECBMMarkingCandidateUnitResultDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingCandidateUnitResultDAO();
        }

        /// <summary>
        /// Entry DAO, the lowest level of the tree. On removal it is called first, so no entry row
        /// is left pointing at a unit result that has already been deleted.
        /// </summary>
        protected INCRECBMMKCandidateUnitResultEntryDAO GetNCRECBMMarkingCandidateUnitResultEntryDAO()
        {
            return this.cbmMKDAOFactory.GetCBMMarkingCandidateUnitResultEntryDAO();
        }

        #endregion

        #region 方法
        /// <summary>
        /// Turns a domain paper result into its row. The candidate, testing, assessment and paper
        /// keys come from the object's Get*SID accessors, TopicNo through ProvinceCode are copied
        /// as they are, and the seven TR keys follow in the same order that the read path regroups
        /// into NCREMKTRContext. Every argument after the SID is positional, so this list must stay
        /// in step with the entity constructor.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT MakeEntityFromMKCandidatePaperResult(NCREMKCandidatePaperResult mkCandidatePaperResult)
        {
            return new WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT(
                mkCandidatePaperResult.SID,
                mkCandidatePaperResult.GetMKCandidateSID(),
                mkCandidatePaperResult.GetMKTestingSID(),
                mkCandidatePaperResult.GetMKAssessmentSID(),
                mkCandidatePaperResult.GetMKPaperSID(),
                mkCandidatePaperResult.TopicNo,
                mkCandidatePaperResult.Dlcs,
                mkCandidatePaperResult.Jssj,
                mkCandidatePaperResult.Emfs,
                mkCandidatePaperResult.AssessmentCode,
                mkCandidatePaperResult.ProvinceCode,
                mkCandidatePaperResult.GetTRSessionSID(),
                mkCandidatePaperResult.GetTRApplyAssessmentSID(),
                mkCandidatePaperResult.GetTRApplyAssessmentPaperSID(),
                mkCandidatePaperResult.GetTRPaperSID(),
                mkCandidatePaperResult.GetTRAssessmentSID(),
                mkCandidatePaperResult.GetTRTestingSID(),
                mkCandidatePaperResult.GetTRExamSID());
        }

        /// <summary>
        /// Builds a unit result row under the given paper result SID. candidateUnitSeq is the
        /// 1-based position that the save loop assigns. The answer state enum is stored as its
        /// integer code through MarkAnswerState.ConvertToInteger, and the read path undoes this
        /// with ConvertFromInteger. The argument order here is score, details, parameters, bundle,
        /// state, error code; the domain constructor used on load puts details last.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT MakeEntityFromMarkingCandidateUnitResult(string mkCandidatePaperResultSID, NCREMKCandidateUnitResult markingCandidateUnitResult, int candidateUnitSeq)
        {
            return new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT(
                markingCandidateUnitResult.SID,
                mkCandidatePaperResultSID,
                markingCandidateUnitResult.GetMKUnitSID(),
                candidateUnitSeq,
                markingCandidateUnitResult.Score,
                markingCandidateUnitResult.Details,
                markingCandidateUnitResult.Parameters,
                markingCandidateUnitResult.XfBundle,
                TelleRio.Biz.Model.Mark.Answer.MarkAnswerState.ConvertToInteger(markingCandidateUnitResult.AnswerState),
                markingCandidateUnitResult.ErrorCode);
        }

        /// <summary>
        /// Builds an entry row from a domain entry. The parent unit result key comes from the
        /// entry's own GetMarkingCandidateUnitResultSID, so the entry must already be linked to its
        /// unit result before it is saved. The eight answer fields follow the key in the entity's
        /// positional order.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY MakeEntityFromMarkingCandidateUnitResultEntry(string markingCandidateUnitResultSID, NCREMKCandidateUnitResultEntry markingCandidateUnitResultEntry)
        {
            return new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY(
                markingCandidateUnitResultEntry.SID,
                markingCandidateUnitResultEntry.GetMarkingCandidateUnitResultSID(),
                markingCandidateUnitResultEntry.PageResponse,
                markingCandidateUnitResultEntry.Item,
                markingCandidateUnitResultEntry.SubItem,
                markingCandidateUnitResultEntry.Interaction,
                markingCandidateUnitResultEntry.AnswerContent,
                markingCandidateUnitResultEntry.AnswerDisplay,
                markingCandidateUnitResultEntry.AnswerParameters);
        }

        /// <summary>
        /// Rebuilds a domain paper result from a stored row. A linked object is looked up by the
        /// row's key only when its source is supplied; a null source leaves that link null, so
        /// callers pass only the sources whose objects they need. Lookups happen once per row, so a
        /// source that queries storage is hit once per paper result.
        /// </summary>
        protected NCREMKCandidatePaperResult MakeMKCandidatePaperResultFromEntity(
            WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity_MKCandidatePaperResult,
            INCREMKCandidateSource mkCandidateSource,
            INCREMKTestingSource mkTestingSource,
            INCREMKAssessmentSource mkAssessmentSource,
            INCREMKPaperSource mkPaperSource)
        {
            NCREMKCandidate mkCandidate = null;
            // The candidate, testing and assessment keys are passed to their sources without a
            // null check on the key itself.
            if (null != mkCandidateSource)
            {
                mkCandidate = mkCandidateSource.GetMKCandidateBySID(
                    entity_MKCandidatePaperResult.CANDIDATE);
            }

            NCREMKTesting mkTesting = null;
            if (null != mkTestingSource)
            {
                mkTesting = mkTestingSource.GetMKTestingBySID(
                    entity_MKCandidatePaperResult.TESTING);
            }

            NCREMKAssessment mkAssessment = null;
            if (null != mkAssessmentSource)
            {
                mkAssessment = mkAssessmentSource.GetMKAssessmentBySID(
                    entity_MKCandidatePaperResult.ASSESSMENT);
            }

            NCREMKPaper mkPaper = null;
            // The paper alone also needs a non-null PAPER column. A row without a paper key yields
            // a null paper even when a paper source is given.
            if (null != mkPaperSource
                && null != entity_MKCandidatePaperResult.PAPER)
            {
                mkPaper = mkPaperSource.GetMKPaperBySID(
                    entity_MKCandidatePaperResult.PAPER);
            }

            // The argument order mirrors the save-side converter: SID, the four linked objects,
            // six copied fields, then the seven CBT_TR columns grouped into one TR context.
            return new NCREMKCandidatePaperResult(
                entity_MKCandidatePaperResult.SID,
                mkCandidate, mkTesting, mkAssessment, mkPaper,
                entity_MKCandidatePaperResult.TOPICNO,
                entity_MKCandidatePaperResult.DLCS,
                entity_MKCandidatePaperResult.JSSJ,
                entity_MKCandidatePaperResult.EMFS,
                entity_MKCandidatePaperResult.ASSESSMENT_CODE,
                entity_MKCandidatePaperResult.PROVINCE_CODE,
                new NCREMKTRContext(
                    entity_MKCandidatePaperResult.CBT_TR_SESSION_SID,
                    entity_MKCandidatePaperResult.CBT_TR_AA_SID,
                    entity_MKCandidatePaperResult.CBT_TR_AAP_SID,
                    entity_MKCandidatePaperResult.CBT_TR_PAPER_SID,
                    entity_MKCandidatePaperResult.CBT_TR_ASSESSMENT_SID,
                    entity_MKCandidatePaperResult.CBT_TR_TESTING_SID,
                    entity_MKCandidatePaperResult.CBT_TR_EXAM_SID));
        }

        /// <summary>
        /// Rebuilds a domain unit result from a row. Both sources default to null; a null unit
        /// source leaves the unit unset, and a null paper result source leaves
        /// MKCandidatePaperResult null. The tree loaders pass a source built from the already
        /// loaded parent object.
        /// </summary>
        protected NCREMKCandidateUnitResult MakeMarkingCandidateUnitResultFromEntity(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity_MarkingCandidateUnitResult
            , INCREMKCandidatePaperResultSource mkCandidatePaperResultSource = null
            , INCREMKUnitSource mkUnitSource = null)
        {
            NCREMKUnit mkUnit = null;
            if (null != mkUnitSource)
            {
                // The unit is looked up by the row's UNIT key only when a unit source is given.
                mkUnit = mkUnitSource.GetMKUnitBySID(entity_MarkingCandidateUnitResult.UNIT);
            }

            NCREMKCandidatePaperResult mkCandidatePaperResult = null;
            if (null != mkCandidatePaperResultSource)
            {
                // The back-reference is fetched from the source by the row's
                // CANDIDATE_PAPER_RESULT key and is assigned only after construction, through the
                // object initializer below.
                mkCandidatePaperResult = mkCandidatePaperResultSource.GetMKCandidatePaperResultBySID(entity_MarkingCandidateUnitResult.CANDIDATE_PAPER_RESULT);
            }

            // ANSWER_STATE goes back from its integer code to the enum, and DETAILS moves to the
            // last constructor argument, unlike the save-side order.
            return new NCREMKCandidateUnitResult(
                entity_MarkingCandidateUnitResult.SID,
                mkUnit,
                entity_MarkingCandidateUnitResult.SCORE,
                entity_MarkingCandidateUnitResult.PARAMETERS,
                entity_MarkingCandidateUnitResult.XF_BUNDLE,
                TelleRio.Biz.Model.Mark.Answer.MarkAnswerState.ConvertFromInteger(entity_MarkingCandidateUnitResult.ANSWER_STATE),
                entity_MarkingCandidateUnitResult.ERROR_CODE,
                entity_MarkingCandidateUnitResult.DETAILS)
            {
                MKCandidatePaperResult = mkCandidatePaperResult
            };
        }

        /// <summary>
        /// This overload of the name builds a domain entry from a stored row; the overload that
        /// takes a domain entry goes the other way. The callers here pass view rows. ANSWER_STATS
        /// is read as a ninth field after the eight answer fields that saving writes.
        /// </summary>
        protected NCREMKCandidateUnitResultEntry MakeEntityFromMarkingCandidateUnitResultEntry(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entityMarkingCandidateUnitResultEntry, 
            INCREMKCandidateUnitResultSource markingCandidateUnitResultSource = null)
        {
            // The entry is built without a parent first; the link to its unit result is attached
            // afterwards, and only when a source is given.
            NCREMKCandidateUnitResultEntry markingCandidateUnitResultEntry = new NCREMKCandidateUnitResultEntry(
                entityMarkingCandidateUnitResultEntry.SID,
                entityMarkingCandidateUnitResultEntry.PAGE_RESPONSE,
                entityMarkingCandidateUnitResultEntry.ITEM,
                entityMarkingCandidateUnitResultEntry.SUBITEM,
                entityMarkingCandidateUnitResultEntry.INTERACTION,
                entityMarkingCandidateUnitResultEntry.ANSWER_CONTENT,
                entityMarkingCandidateUnitResultEntry.ANSWER_DISPLAY,
                entityMarkingCandidateUnitResultEntry.ANSWER_PARAMETERS,
                entityMarkingCandidateUnitResultEntry.ANSWER_STATS);

            // Without a source the entry keeps no link to its unit result. The flat entry query
            // relies on this when its caller passes no source.
            if (null != markingCandidateUnitResultSource)
            {
                markingCandidateUnitResultEntry.MarkingCandidateUnitResult =
                    markingCandidateUnitResultSource.GetMKCandidateUnitResultBySID(entityMarkingCandidateUnitResultEntry.CANDIDATE_UNIT_RESULT);
            }

            return markingCandidateUnitResultEntry;
        }

        /// <summary>
        /// Does the same flattening as the domain-object converter, but for the simple form. Its
        /// keys come from its own Get*SID methods, so a candidate, testing, assessment or paper
        /// does not have to be loaded before saving. The field order matches the other paper result
        /// converter exactly.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT MakeEntityFromMKCPRWithSimple(NCREMKCandidatePaperResultSimple mkCPR_simple)
        {
            return new WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT(
                mkCPR_simple.SID,
                mkCPR_simple.GetCandidateSID(),
                mkCPR_simple.GetTestingSID(),
                mkCPR_simple.GetAssessmentSID(),
                mkCPR_simple.GetPaperSID(),
                mkCPR_simple.TopicNo,
                mkCPR_simple.Dlcs,
                mkCPR_simple.Jssj,
                mkCPR_simple.Emfs,
                mkCPR_simple.AssessmentCode,
                mkCPR_simple.ProvinceCode,
                mkCPR_simple.GetTRSessionSID(),
                mkCPR_simple.GetTRApplyAssessmentSID(),
                mkCPR_simple.GetTRApplyAssessmentPaperSID(),
                mkCPR_simple.GetTRPaperSID(),
                mkCPR_simple.GetTRAssessmentSID(),
                mkCPR_simple.GetTRTestingSID(),
                mkCPR_simple.GetTRExamSID());
        }

        /// <summary>
        /// Simple unit result row. The unit key is the MKUnitSID property and the error code comes
        /// from MarkErrorCode. The sequence number and the state conversion follow the same rules
        /// as the domain converter.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT MakeEntityFromMKCURWithSimple(string mkCPRSID, NCREMKCandidateUnitResultSimple mkCUR_simple, int candidateUnitSeq)
        {
            return new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT(
                mkCUR_simple.SID,
                mkCPRSID,
                mkCUR_simple.MKUnitSID,
                candidateUnitSeq,
                mkCUR_simple.Score,
                mkCUR_simple.Details,
                mkCUR_simple.Parameters,
                mkCUR_simple.XfBundle,
                TelleRio.Biz.Model.Mark.Answer.MarkAnswerState.ConvertToInteger(mkCUR_simple.AnswerState),
                mkCUR_simple.MarkErrorCode);
        }

        /// <summary>
        /// Simple entry row. Unlike the domain converter, the parent key is the mkCURSID argument,
        /// which the save loop fills with the enclosing unit result's SID, so simple entries need
        /// no link of their own.
        /// </summary>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY MakeEntityFromMKCUREWithSimple(string mkCURSID, NCREMKCandidateUnitResultEntrySimple mkCURE_simple)
        {
            return new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY(
                mkCURE_simple.SID,
                mkCURSID,
                mkCURE_simple.PageResponse,
                mkCURE_simple.Item,
                mkCURE_simple.SubItem,
                mkCURE_simple.Interaction,
                mkCURE_simple.AnswerContent,
                mkCURE_simple.AnswerDisplay,
                mkCURE_simple.AnswerParameters);
        }
        #endregion


        #region INCREMKCandidatePaperResultService 成员

        /// <summary>
        /// Throws NotSupportedException on every call, whatever the argument. Single results are
        /// read through the tree loaders below.
        /// </summary>
        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID)
        {
            throw new NotSupportedException();            
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public NCREMKCandidatePaperResult GetFirstMKCandidatePaperResult(string mkCandidateSID, string mkTestingSID, string mkAssessmentSID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException on every call. Removal by testing and assessment goes
        /// through RemoveMKCandidatePaperResultsByMKAssessmentSID.
        /// </summary>
        public void RemoveMKCandidatePaperResultsByMKAssessment(string mkTestingSID, string mkAssessmentSID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Saves a batch of domain paper results together with all their unit results and entries.
        /// The input is walked once, depth first, and the rows are collected into three lists.
        /// Nothing is written until the walk ends, so an exception during conversion leaves storage
        /// untouched. An empty batch still makes all three insert calls, each with an empty list.
        /// </summary>
        public void AddMKCandidatePaperResults(IEnumerable<NCREMKCandidatePaperResult> mkCandidatePaperResults)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO = this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO = this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO = this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            int count = 0;

            List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entities_mkCRP = new List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT>();
            List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entities_mkCUR = new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>();
            List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entities_mkCURE = new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY>();

            // The input is enumerated only once, so a lazily produced sequence is read a single
            // time.
            foreach (NCREMKCandidatePaperResult mkCRP in mkCandidatePaperResults)
            {
                count++;
                WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity_mkCPR = MakeEntityFromMKCandidatePaperResult(mkCRP);
                entities_mkCRP.Add(entity_mkCPR);

                // The counter restarts at 0 for each paper result and is raised before use. Units
                // A, B, C of one paper are stored as 1, 2, 3, and the next paper starts again at
                // 1, so the order follows the enumeration order of MKCandidateUnitResults.
                int seq = 0; // 计算该mkCandidatePaperResult下mkCandidateUnitResult顺序
                foreach (NCREMKCandidateUnitResult mkCUR in mkCRP.MKCandidateUnitResults)
                {
                    seq++; 
                    // The unit row is keyed to mkCRP.SID, so each paper result's SID must be set
                    // before it is saved.
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity_mkCUR = MakeEntityFromMarkingCandidateUnitResult(mkCRP.SID, mkCUR, seq);
                    entities_mkCUR.Add(entity_mkCUR);

                    foreach (NCREMKCandidateUnitResultEntry mkCURE in mkCUR.MKCandidateUnitResultEntries)
                    {
                        // Entries are collected right after their unit, but they reach storage
                        // only after every unit row has been inserted.
                        WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity_mkCURE = MakeEntityFromMarkingCandidateUnitResultEntry(mkCUR.SID, mkCURE);
                        entities_mkCURE.Add(entity_mkCURE);
                    }
                }
            }

            // Parent levels go first: paper rows, then unit rows, then entry rows, so each child's
            // parent key already exists when the child is written.
            mkCPRDAO.InsertMarkingCandidatePaperResult(entities_mkCRP);
            mkCURDAO.InsertMarkingCandidateUnitResult(entities_mkCUR);
            mkCUREDAO.InsertMarkingCandidateUnitResultEntry(entities_mkCURE);
        }

        /// <summary>
        /// Uses the same walk, list building and insert order as the domain save. The only
        /// differences are in the converters: keys come from SIDs carried by the simple objects,
        /// and entries take their parent key from the enclosing simple unit result.
        /// </summary>
        public void AddMKCandidatePaperResultsWithSimple(IEnumerable<NCREMKCandidatePaperResultSimple> mkCandidatePaperResults_simple)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO = this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO = this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO = this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            int count = 0;

            List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entities_mkCRP = new List<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT>();
            List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entities_mkCUR = new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>();
            List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entities_mkCURE = new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY>();

            foreach (NCREMKCandidatePaperResultSimple mkCRP_simple in mkCandidatePaperResults_simple)
            {
                count++;
                WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity_mkCPR = MakeEntityFromMKCPRWithSimple(mkCRP_simple);
                entities_mkCRP.Add(entity_mkCPR);

                // Uses the same 1-based, per-paper counter as the domain save, restarting for each
                // simple paper result.
                int seq = 0; // 计算该mkCandidatePaperResult下mkCandidateUnitResult顺序
                foreach (NCREMKCandidateUnitResultSimple mkCUR_simple in mkCRP_simple.MKCandidateUnitResults)
                {
                    seq++;
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity_mkCUR = MakeEntityFromMKCURWithSimple(mkCRP_simple.SID, mkCUR_simple, seq);
                    entities_mkCUR.Add(entity_mkCUR);

                    // Each entry's parent key is mkCUR_simple.SID, so the nesting of the input
                    // alone decides which unit result an entry belongs to.
                    foreach (NCREMKCandidateUnitResultEntrySimple mkCURE_simple in mkCUR_simple.MKCandidateUnitResultEntries)
                    {
                        WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity_mkCURE = MakeEntityFromMKCUREWithSimple(mkCUR_simple.SID, mkCURE_simple);
                        entities_mkCURE.Add(entity_mkCURE);
                    }
                }
            }

            // The same parent-first order as the domain save.
            mkCPRDAO.InsertMarkingCandidatePaperResult(entities_mkCRP);
            mkCURDAO.InsertMarkingCandidateUnitResult(entities_mkCUR);
            mkCUREDAO.InsertMarkingCandidateUnitResultEntry(entities_mkCURE);
        }

        /// <summary>
        /// Removes every result row of one testing inside a read-committed scope from
        /// TransactionScopeFactory. Deletion runs from the leaves up, so no remaining row refers to
        /// an already deleted parent at any step.
        /// </summary>
        public void RemoveMKCandidatePaperResultsByMKTestingSID(string mkTestingSID)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            // The scope wraps all three deletes, so they belong to one transaction.
            using (var trans = TransactionScopeFactory.MakeReadCommitted())
            {
                mkCUREDAO.DeleteMarkingCandidateUnitResultEntriesByTesting(mkTestingSID);
                mkCURDAO.DeleteMarkingCandidateUnitResultsByTesting(mkTestingSID);
                mkCPRDAO.DeleteMarkingCandidatePaperResultsByTesting(mkTestingSID);

                // Complete is reached only after all three deletes have returned; an exception
                // skips it before the scope is disposed.
                trans.Complete();
            }
        }

        /// <summary>
        /// Follows the same pattern, limited to one assessment within one testing. Both SIDs are
        /// passed to each of the three deletes.
        /// </summary>
        public void RemoveMKCandidatePaperResultsByMKAssessmentSID(string mkTestingSID, string mkAssessmentSID)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            // One read-committed scope covers the three deletes, as in the testing remover.
            using (var trans = TransactionScopeFactory.MakeReadCommitted())
            {
                mkCUREDAO.DeleteMarkingCandidateUnitResultEntriesByAssessment(mkTestingSID, mkAssessmentSID);
                mkCURDAO.DeleteMarkingCandidateUnitResultsByAssessment(mkTestingSID, mkAssessmentSID);
                mkCPRDAO.DeleteMarkingCandidatePaperResultsByAssessment(mkTestingSID, mkAssessmentSID);

                trans.Complete();
            }
        }

        /// <summary>
        /// Throws NotSupportedException on every call. Per-candidate removal goes through
        /// DeleteMKCandidatePaperResultsWithUnitsByMKCandidateSID.
        /// </summary>
        public void RemoveMKCandidatePaperResultsByMKCandidateSID(string mkCandidateSID, string mkTestingSID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void RemoveMKCandidatePaperResultsByCandidateQuery(string candidateQuery, string mkTestingSID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads only paper results, with no units or entries, for one testing, assessment and
        /// province. They go into a list in the order the reader returns them. Each row is rebuilt
        /// with the supplied sources, and a null source leaves the matching link null.
        /// </summary>
        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsByProvince(
            string mkTestingSID,
            string mkAssessmentSID,
            string provinceCode,
            INCREMKCandidateSource mkCandidateSource,
            INCREMKTestingSource mkTestingSource,
            INCREMKAssessmentSource mkAssessmentSource,
            INCREMKPaperSource mkPaperSource)
        {
            NCREMKCandidatePaperResultList mkCandidatePaperResults = 
                new NCREMKCandidatePaperResultList();

            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();

            // The using block disposes the reader even if a conversion throws partway through.
            using (NCRECBMMarkingCandidatePaperResultEntityDataReaderBase edtr =
                mkCPRDAO.LoadMarkingCandidatePaperResults(
                mkTestingSID,
                mkAssessmentSID,
                provinceCode))
            {
                while (edtr.Read())
                {
                    mkCandidatePaperResults.Add(
                        this.MakeMKCandidatePaperResultFromEntity(
                            edtr.ReadMarkingCandidatePaperResult(),
                            mkCandidateSource,
                            mkTestingSource,
                            mkAssessmentSource,
                            mkPaperSource));
                }
            }

            return mkCandidatePaperResults;
        }

        /// <summary>
        /// Loads the paper results of one testing, assessment and province with their unit results
        /// and entries, in three reader passes. The passes must run in this order, because each one
        /// looks up parents built by the pass before it. The returned dictionary holds the whole
        /// tree.
        /// </summary>
        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithUnitsByProvince(
            NCREMKTesting mkTesting,
            NCREMKAssessment mkAssessment,
            Province province,
            INCREMKCandidateSource mkCandidateSource = null,
            INCREMKTestingSource mkTestingSource = null,
            INCREMKAssessmentSource mkAssessmentSource = null,
            INCREMKPaperSource mkPaperSource = null,
            INCREMKUnitSource mkUnitSource = null)
        {
            // This mode code goes to the unit and entry loads. The paper result load takes only
            // testing, assessment and province.
            int mkMode = NCREMKMarkMode.ConvertToInteger(
                NCREMKMarkMode.MarkModeValue.OnLine);  //联机

            // The dictionary keys each paper result by its SID, so the later passes can find
            // parents without scanning.
            NCREMKCandidatePaperResultDictionary mkCandidatePaperResults =
                new NCREMKCandidatePaperResultDictionary();

            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            NCREMKCandidatePaperResult mkCandidatePaperResult;

            // mkTesting, mkAssessment and province are dereferenced here directly, so none of them
            // may be null.
            using (NCRECBMMarkingCandidatePaperResultEntityDataReaderBase edtr =
                mkCPRDAO.LoadMarkingCandidatePaperResults(
                mkTesting.SID, mkAssessment.SID, province.Code))
            {
                while (edtr.Read())
                {
                    mkCandidatePaperResult = MakeMKCandidatePaperResultFromEntity(
                            edtr.ReadMarkingCandidatePaperResult(),
                            mkCandidateSource,
                            mkTestingSource,
                            mkAssessmentSource,
                            mkPaperSource);
                    // Pass one: each rebuilt paper result is stored under its SID for the lookups
                    // that follow.
                    mkCandidatePaperResults.AddMKCandidatePaperResult(
                        mkCandidatePaperResult);
                }
            }

            // Pass two: reads unit result rows, which carry the parent paper result SID.
            using (NCRECBMMarkingCandidateUnitResultEntityDataReaderBase edtr =
                mkCURDAO.LoadMarkingCandidateUnitResults(
                mkTesting.SID,
                mkAssessment.SID,
                province.Code,
                mkMode))
            {
                while (edtr.Read())
                {
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entityMarkingCandidateUnitResult =
                        edtr.ReadMarkingCandidateUnitResult();

                    // The unit row's paper result must be among those loaded in pass one, because
                    // the lookup result is dereferenced straight away.
                    mkCandidatePaperResult = mkCandidatePaperResults.GetMKCandidatePaperResultBySID(
                        entityMarkingCandidateUnitResult.CANDIDATE_PAPER_RESULT);

                    // This source is handed to the unit converter, which asks it for the parent by
                    // the row's CANDIDATE_PAPER_RESULT key to set the unit's back-reference.
                    INCREMKCandidatePaperResultSource mkCandidatePaperResultSource =
                        new ObjectNCREMKCandidatePaperResultSource(mkCandidatePaperResult);
                    mkCandidatePaperResult.MKCandidateUnitResults.Add(
                        this.MakeMarkingCandidateUnitResultFromEntity(
                        entityMarkingCandidateUnitResult,
                        mkCandidatePaperResultSource,
                        mkUnitSource));
                }
            }

            // Pass three reads entry view rows, which carry both the paper result and the unit
            // result key, so each entry can be placed without another query.
            using (ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase edtr =
                mkCUREDAO.LoadViewMarkingCandidateUnitResultEntries(
                mkTesting.SID,
                mkAssessment.SID,
                province.Code,
                mkMode))
            {
                while (edtr.Read())
                {
                    VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entityMarkingCandidateUnitResultEntry =
                        edtr.ReadViewMarkingCandidateUnitResultEntry();

                    mkCandidatePaperResult = mkCandidatePaperResults.GetMKCandidatePaperResultBySID(
                        entityMarkingCandidateUnitResultEntry.CANDIDATE_PAPER_RESULT);
                    // Debug.Assert runs only in debug builds. The entry's paper result and unit
                    // result must both have been built by the earlier passes.
                    Debug.Assert(null != mkCandidatePaperResult);

                    // The unit result is found inside that paper result's own collection, using
                    // the view's CANDIDATE_UNIT_RESULT column.
                    NCREMKCandidateUnitResult mkCandidateUnitResult =
                        mkCandidatePaperResult.MKCandidateUnitResults
                        .GetMKCandidateUnitResultBySID(entityMarkingCandidateUnitResultEntry.CANDIDATE_UNIT_RESULT);
                    Debug.Assert(null != mkCandidateUnitResult);

                    INCREMKCandidateUnitResultSource mkCandidateUnitResultSource =
                        new ObjectNCREMKCandidateUnitResultSource(mkCandidateUnitResult);
                    // The source built from this unit becomes the entry's parent link, and the
                    // entry is added to that same unit's collection.
                    mkCandidateUnitResult.MKCandidateUnitResultEntries.Add(
                        this.MakeEntityFromMarkingCandidateUnitResultEntry(
                        entityMarkingCandidateUnitResultEntry,
                        mkCandidateUnitResultSource));
                }
            }

            return mkCandidatePaperResults;
        }

        /// <summary>
        /// Deletes the results for one testing, assessment code and province code, from the leaves
        /// up. The assessment is matched by its Code here, not by its SID, and no transaction scope
        /// is opened in this method.
        /// </summary>
        public void DeleteMKCandidatePaperResultsWithUnitsByAssessmentAndProvince(
            NCREMKTesting mkTesting,
            NCREMKAssessment mkAssessment,
            Province province)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            // Entries go first, so no entry is left under a deleted unit result.
            mkCUREDAO.DeleteMarkingCandidateUnitResultEntriesByAsseCodeAndProvCode(
                mkTesting.SID,
                mkAssessment.Code,
                province.Code);
            mkCURDAO.DeleteMarkingCandidateUnitResultsByAsseCodeAndProvCode(
                mkTesting.SID,
                mkAssessment.Code,
                province.Code);
            mkCPRDAO.DeleteMarkingCandidatePaperResultsByAsseCodeAndProvCode(
                mkTesting.SID,
                mkAssessment.Code,
                province.Code);
        }

        /// <summary>
        /// Deletes by candidate test code, in the same leaf-first order: entries, then unit
        /// results, then paper results.
        /// </summary>
        public void DeleteMKCandidatePaperResultsWithUnitsByTestCode(string testCode)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            mkCUREDAO.DeleteMarkingCandidateUnitResultEntriesByCandidateTestCode(testCode);
            mkCURDAO.DeleteMarkingCandidateUnitResultsByCandidateTestCode(testCode);
            mkCPRDAO.DeleteMarkingCandidatePaperResultsByCandidateTestCode(testCode);
        }

        /// <summary>
        /// Deletes one candidate's results within an assessment and testing, from the leaves up.
        /// The arguments stay in the order candidate, assessment, testing in all three DAO calls.
        /// </summary>
        public void DeleteMKCandidatePaperResultsWithUnitsByMKCandidateSID(string mkCandidateSID, string mkAssessmentSID, string mkTestingSID)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            mkCUREDAO.DeleteMKCandidateUnitResultEntriesByCandidateSID(
                mkCandidateSID, mkAssessmentSID, mkTestingSID);
            mkCURDAO.DeleteMKCandidateUnitResultsByCandidateSID(
                mkCandidateSID, mkAssessmentSID, mkTestingSID);
            mkCPRDAO.DeleteMKCandidatePaperResultsByCandidateSID(
                mkCandidateSID, mkAssessmentSID, mkTestingSID);
        }

        /// <summary>
        /// Loads one candidate's paper results within an assessment and testing, with optional
        /// units and entries. option_WithUnitEntries is checked only after the units pass, so
        /// entries load only when both flags are true. For example, (false, true) returns paper
        /// results with no units attached and no entries read.
        /// </summary>
        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithFullByMKCandidate(
            NCREMKCandidate mkCandidate,
            NCREMKAssessment mkAssessment,
            NCREMKTesting mkTesting,
            bool option_WithUnits = true,
            bool option_WithUnitEntries = true,
            INCREMKCandidateSource mkCandidateSource = null,
            INCREMKTestingSource mkTestingSource = null,
            INCREMKAssessmentSource mkAssessmentSource = null,
            INCREMKPaperSource mkPaperSource = null,
            INCREMKUnitSource mkUnitSource = null)
        {
            NCREMKCandidatePaperResultDictionary mkCandidatePaperResults =
                new NCREMKCandidatePaperResultDictionary();

            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            NCREMKCandidatePaperResult mkCandidatePaperResult;

            // Pass one fills the SID-keyed dictionary that the two later passes use to find
            // parents.
            using (NCRECBMMarkingCandidatePaperResultEntityDataReaderBase edtr =
                mkCPRDAO.LoadMKCandidatePaperResultsByCandidateSID(
                mkCandidate.SID,
                mkAssessment.SID,
                mkTesting.SID))
            {
                while (edtr.Read())
                {
                    mkCandidatePaperResult = MakeMKCandidatePaperResultFromEntity(
                            edtr.ReadMarkingCandidatePaperResult(),
                            mkCandidateSource,
                            mkTestingSource,
                            mkAssessmentSource,
                            mkPaperSource);
                    mkCandidatePaperResults.AddMKCandidatePaperResult(mkCandidatePaperResult);
                }
            }

            // With units switched off, the caller gets only the paper result level and the other
            // two readers are never opened.
            if (!option_WithUnits)
            {
                return mkCandidatePaperResults;
            }

            using (NCRECBMMarkingCandidateUnitResultEntityDataReaderBase edtr =
                mkCURDAO.LoadMKCandidateUnitResultsByCandidateSID(
                mkCandidate.SID,
                mkAssessment.SID,
                mkTesting.SID))
            {
                while (edtr.Read())
                {
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entityMarkingCandidateUnitResult =
                        edtr.ReadMarkingCandidateUnitResult();

                    // The row's parent must have been built in pass one, because it is
                    // dereferenced at once.
                    mkCandidatePaperResult = mkCandidatePaperResults.GetMKCandidatePaperResultBySID(
                        entityMarkingCandidateUnitResult.CANDIDATE_PAPER_RESULT);

                    INCREMKCandidatePaperResultSource mkCandidatePaperResultSource =
                        new ObjectNCREMKCandidatePaperResultSource(mkCandidatePaperResult);
                    mkCandidatePaperResult.MKCandidateUnitResults.Add(
                        this.MakeMarkingCandidateUnitResultFromEntity(
                        entityMarkingCandidateUnitResult,
                        mkCandidatePaperResultSource,
                        mkUnitSource));
                }
            }

            // With entries switched off, the units stay attached and the entry reader is never
            // opened.
            if (!option_WithUnitEntries)
            {
                return mkCandidatePaperResults;
            }

            using (ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase edtr =
                mkCUREDAO.LoadViewMKCandidateUnitResultEntriesByCandidateSID(
                mkCandidate.SID,
                mkAssessment.SID,
                mkTesting.SID))
            {
                while (edtr.Read())
                {
                    VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entityMarkingCandidateUnitResultEntry =
                        edtr.ReadViewMarkingCandidateUnitResultEntry();

                    mkCandidatePaperResult = mkCandidatePaperResults.GetMKCandidatePaperResultBySID(
                        entityMarkingCandidateUnitResultEntry.CANDIDATE_PAPER_RESULT);
                    // Checked only in debug builds; each entry row's paper result must come from
                    // pass one.
                    Debug.Assert(null != mkCandidatePaperResult);

                    NCREMKCandidateUnitResult mkCandidateUnitResult =
                        mkCandidatePaperResult.MKCandidateUnitResults
                        .GetMKCandidateUnitResultBySID(entityMarkingCandidateUnitResultEntry.CANDIDATE_UNIT_RESULT);
                    // The unit must already sit in the paper result's collection from pass two.
                    Debug.Assert(null != mkCandidateUnitResult);

                    INCREMKCandidateUnitResultSource mkCandidateUnitResultSource =
                        new ObjectNCREMKCandidateUnitResultSource(mkCandidateUnitResult);
                    mkCandidateUnitResult.MKCandidateUnitResultEntries.Add(
                        this.MakeEntityFromMarkingCandidateUnitResultEntry(
                        entityMarkingCandidateUnitResultEntry,
                        mkCandidateUnitResultSource));
                }
            }

            return mkCandidatePaperResults;
        }

        /// <summary>
        /// Runs the same three-pass load as the single-candidate version, for a set of candidates,
        /// with the same rules for the two option flags.
        /// </summary>
        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithFullByMKCandidates(
            INCREMKCandidateCollection mkCandidates,
            NCREMKAssessment mkAssessment,
            NCREMKTesting mkTesting,
            bool option_WithUnits = true,
            bool option_WithUnitEntries = true,
            INCREMKCandidateSource mkCandidateSource = null,
            INCREMKTestingSource mkTestingSource = null,
            INCREMKAssessmentSource mkAssessmentSource = null,
            INCREMKPaperSource mkPaperSource = null,
            INCREMKUnitSource mkUnitSource = null)
        {
            NCREMKCandidatePaperResultDictionary mkCandidatePaperResults =
                new NCREMKCandidatePaperResultDictionary();

            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            // The SIDs are taken once and the same sequence is passed to all three loads, so every
            // pass is keyed by the same candidate set.
            IEnumerable<string> mkCandidateSIDs = mkCandidates.GetMKCandidateSIDs();
            NCREMKCandidatePaperResult mkCandidatePaperResult;

            using (NCRECBMMarkingCandidatePaperResultEntityDataReaderBase edtr =
                mkCPRDAO.LoadMKCandidatePaperResultsByCandidateSIDs(
                    mkCandidateSIDs, mkAssessment.SID, mkTesting.SID))
            {
                while (edtr.Read())
                {
                    mkCandidatePaperResult = MakeMKCandidatePaperResultFromEntity(
                            edtr.ReadMarkingCandidatePaperResult(),
                            mkCandidateSource,
                            mkTestingSource,
                            mkAssessmentSource,
                            mkPaperSource);
                    mkCandidatePaperResults.AddMKCandidatePaperResult(mkCandidatePaperResult);
                }
            }

            if (!option_WithUnits)
            {
                return mkCandidatePaperResults;
            }

            using (NCRECBMMarkingCandidateUnitResultEntityDataReaderBase edtr =
                mkCURDAO.LoadMKCandidateUnitResultsByCandidateSIDs(
                mkCandidateSIDs, mkAssessment.SID, mkTesting.SID))
            {
                while (edtr.Read())
                {
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entityMarkingCandidateUnitResult =
                        edtr.ReadMarkingCandidateUnitResult();

                    // Parent lookup as in pass two of the single-candidate load; it must find a
                    // paper result from pass one.
                    mkCandidatePaperResult = mkCandidatePaperResults.GetMKCandidatePaperResultBySID(
                        entityMarkingCandidateUnitResult.CANDIDATE_PAPER_RESULT);

                    INCREMKCandidatePaperResultSource mkCandidatePaperResultSource =
                        new ObjectNCREMKCandidatePaperResultSource(mkCandidatePaperResult);
                    mkCandidatePaperResult.MKCandidateUnitResults.Add(
                        this.MakeMarkingCandidateUnitResultFromEntity(
                        entityMarkingCandidateUnitResult,
                        mkCandidatePaperResultSource,
                        mkUnitSource));
                }
            }

            if (!option_WithUnitEntries)
            {
                return mkCandidatePaperResults;
            }

            using (ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase edtr =
                mkCUREDAO.LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(
                mkCandidateSIDs, mkAssessment.SID, mkTesting.SID))
            {
                while (edtr.Read())
                {
                    VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entityMarkingCandidateUnitResultEntry =
                        edtr.ReadViewMarkingCandidateUnitResultEntry();

                    mkCandidatePaperResult = mkCandidatePaperResults.GetMKCandidatePaperResultBySID(
                        entityMarkingCandidateUnitResultEntry.CANDIDATE_PAPER_RESULT);
                    // Checked only in debug builds; the paper result must come from pass one.
                    Debug.Assert(null != mkCandidatePaperResult);

                    NCREMKCandidateUnitResult mkCandidateUnitResult =
                        mkCandidatePaperResult.MKCandidateUnitResults
                        .GetMKCandidateUnitResultBySID(entityMarkingCandidateUnitResultEntry.CANDIDATE_UNIT_RESULT);
                    // Checked only in debug builds; the unit result must come from pass two.
                    Debug.Assert(null != mkCandidateUnitResult);

                    INCREMKCandidateUnitResultSource mkCandidateUnitResultSource =
                        new ObjectNCREMKCandidateUnitResultSource(mkCandidateUnitResult);
                    mkCandidateUnitResult.MKCandidateUnitResultEntries.Add(
                        this.MakeEntityFromMarkingCandidateUnitResultEntry(
                        entityMarkingCandidateUnitResultEntry,
                        mkCandidateUnitResultSource));
                }
            }

            return mkCandidatePaperResults;
        }

        /// <summary>
        /// Loads the unit results of one paper result SID into a list, then optionally their
        /// entries. The same paper result source is given to every unit, and with the default null
        /// no unit gets a parent link. Entries are matched to units by their CANDIDATE_UNIT_RESULT
        /// key within this list.
        /// </summary>
        public INCREMKCandidateUnitResultCollection GetMKCandidateUnitResultsWithFullByMKCPRSID(
            string mkCandidatePaperResultSID,
            bool option_WithUnitEntries = true,
            INCREMKCandidatePaperResultSource mkCandidatePaperResultSource = null,
            INCREMKUnitSource mkUnitSource = null)
        {
            NCREMKCandidateUnitResultList mkCandidateUnitResults =
                new NCREMKCandidateUnitResultList();

            INCRECBMMKCandidateUnitResultDAO mkCURDAO =
                this.GetNCRECBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            using (NCRECBMMarkingCandidateUnitResultEntityDataReaderBase edtr =
                mkCURDAO.LoadMKCandidateUnitResultsByCPRSID(
                mkCandidatePaperResultSID))
            {
                while (edtr.Read())
                {
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entityMarkingCandidateUnitResult =
                        edtr.ReadMarkingCandidateUnitResult();

                    mkCandidateUnitResults.Add(
                        this.MakeMarkingCandidateUnitResultFromEntity(
                        entityMarkingCandidateUnitResult,
                        mkCandidatePaperResultSource,
                        mkUnitSource));
                }
            }

            // When entries are not wanted, the units are returned with only what the first reader
            // gave them.
            if (!option_WithUnitEntries)
            {
                return mkCandidateUnitResults;
            }

            using (ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase edtr =
                mkCUREDAO.LoadViewMKCandidateUnitResultEntriesByCPRSID(
                mkCandidatePaperResultSID))
            {
                while (edtr.Read())
                {
                    VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entityMarkingCandidateUnitResultEntry =
                        edtr.ReadViewMarkingCandidateUnitResultEntry();

                    // Every entry row must belong to a unit loaded by the first reader.
                    // Debug.Assert checks this only in debug builds.
                    NCREMKCandidateUnitResult mkCandidateUnitResult =
                        mkCandidateUnitResults.GetMKCandidateUnitResultBySID(
                        entityMarkingCandidateUnitResultEntry.CANDIDATE_UNIT_RESULT);
                    Debug.Assert(null != mkCandidateUnitResult);

                    INCREMKCandidateUnitResultSource mkCandidateUnitResultSource =
                        new ObjectNCREMKCandidateUnitResultSource(mkCandidateUnitResult);
                    mkCandidateUnitResult.MKCandidateUnitResultEntries.Add(
                        this.MakeEntityFromMarkingCandidateUnitResultEntry(
                        entityMarkingCandidateUnitResultEntry,
                        mkCandidateUnitResultSource));
                }
            }

            return mkCandidateUnitResults;
        }

        /// <summary>
        /// Reads the entries of one unit result SID into a flat list. The optional source supplies
        /// each entry's parent link; when it is null, the link is left unset.
        /// </summary>
        public INCREMKCandidateUnitResultEntryCollection GetMKCandidateUnitResultEntriesWithFullByMKCURSID(
            string mkCandidateUnitResultSID,
            INCREMKCandidateUnitResultSource mkCandidateUnitResultSource = null)
        {
            NCREMKCandidateUnitResultEntryList mkCandidateUnitResultEntries =
                new NCREMKCandidateUnitResultEntryList();

            INCRECBMMKCandidateUnitResultEntryDAO mkCUREDAO =
                this.GetNCRECBMMarkingCandidateUnitResultEntryDAO();

            using (ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase edtr =
                mkCUREDAO.LoadViewMKCandidateUnitResultEntriesByCURSID(
                mkCandidateUnitResultSID))
            {
                VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entityMarkingCandidateUnitResultEntry;

                while (edtr.Read())
                {
                    entityMarkingCandidateUnitResultEntry =
                        edtr.ReadViewMarkingCandidateUnitResultEntry();

                    // Entries are added in the order the view reader returns them.
                    mkCandidateUnitResultEntries.Add(
                        this.MakeEntityFromMarkingCandidateUnitResultEntry(
                        entityMarkingCandidateUnitResultEntry,
                        mkCandidateUnitResultSource));
                }
            }

            return mkCandidateUnitResultEntries;
        }

        /// <summary>
        /// Answers whether any paper result exists for a candidate in an assessment and testing. It
        /// asks the DAO for a count rather than reading rows through this service.
        /// </summary>
        public bool ExistsMKCandidatePaperResultsByMKCandidateSID(
            string mkCandidateSID,
            string mkAssessmentSID,
            string mkTestingSID)
        {
            INCRECBMMKCandidatePaperResultDAO mkCPRDAO =
                this.GetNCRECBMMarkingCandidatePaperResultDAO();

            int count = mkCPRDAO.LoadMKCandidatePaperResultCountByCandidateSID(
                mkCandidateSID,
                mkAssessmentSID,
                mkTestingSID);

            // Zero gives false and any positive count gives true.
            return count > 0;
        }
        #endregion


    }

}
