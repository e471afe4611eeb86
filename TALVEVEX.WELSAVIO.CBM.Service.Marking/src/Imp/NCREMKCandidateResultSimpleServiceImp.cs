/*
 * Converts marking results between database entities and their Simple model objects at three
 * levels: paper result, unit result and unit result entry. It also assembles one candidate's full
 * result tree. GetMKCandidateResultSimpleByCandidate reads three DAO readers in a fixed order:
 * papers, then units, then entries. Each unit is attached to a paper already loaded, through its
 * CANDIDATE_PAPER_RESULT. Each entry finds its paper and then its unit among the objects loaded
 * before it. Reading the levels in any other order would leave children without a parent to attach
 * to.
 */
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.SubSystem.CBT.DAL.Reader;


namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKCandidateResultSimpleServiceImp
    {
        /// <summary>
        /// Supplies the paper, unit and entry DAOs that the read path uses.
        /// </summary>
        private INCRECBMMKDAOFactory cbmMarkingDAOFactory;

        public NCREMKCandidateResultSimpleServiceImp(INCRECBMMKDAOFactory cbmMarkingDAOFactory)
        {
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;
        }

        /// <summary>
        /// 使用Simple对象生成数据库实体NCRE_CBM_MARKING_CANDIDATE_PAPER_RESULT，其信息不完整。
        /// </summary>
        /// <param name="mkCPR_simple"></param>
        /// <returns></returns>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT MakeEntityFromMKCPRWithSimple(NCREMKCandidatePaperResultSimple mkCPR_simple)
        {
            WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity = new WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT(
                mkCPR_simple.SID, mkCPR_simple.GetCandidateSID(), mkCPR_simple.GetTestingSID(), mkCPR_simple.GetAssessmentSID(), mkCPR_simple.GetPaperSID(),
                mkCPR_simple.TopicNo, mkCPR_simple.Dlcs, mkCPR_simple.Jssj, mkCPR_simple.Emfs, mkCPR_simple.AssessmentCode, mkCPR_simple.ProvinceCode,
                mkCPR_simple.GetTRSessionSID(), mkCPR_simple.GetTRApplyAssessmentSID(), mkCPR_simple.GetTRApplyAssessmentPaperSID(), mkCPR_simple.GetTRPaperSID(), mkCPR_simple.GetTRAssessmentSID(), mkCPR_simple.GetTRTestingSID(), mkCPR_simple.GetTRExamSID());
            return entity;
        }

        /// <summary>
        /// 使用Simple对象生成数据库实体NCRE_CBM_MARKING_CANDIDATE_UNIT_RESULT，其信息不完整。
        /// </summary>
        /// <param name="mkCPRSID"></param>
        /// <param name="mkCUR_simple"></param>
        /// <param name="candidateUnitSeq"></param>
        /// <returns></returns>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT MakeEntityFromMKCURWithSimple(string mkCPRSID, NCREMKCandidateUnitResultSimple mkCUR_simple, int candidateUnitSeq)
        {
            // The parent paper result SID and the unit sequence come from the caller, not from the
            // Simple object. AnswerState is stored as an integer through
            // MarkAnswerState.ConvertToInteger.
            WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity = new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT(mkCUR_simple.SID, mkCPRSID, mkCUR_simple.MKUnitSID, candidateUnitSeq,
                mkCUR_simple.Score, mkCUR_simple.Details, mkCUR_simple.Parameters, mkCUR_simple.XfBundle, MarkAnswerState.ConvertToInteger(mkCUR_simple.AnswerState), mkCUR_simple.MarkErrorCode);
            return entity;
        }

        /// <summary>
        /// 使用Simple对象生成数据库实体NCRE_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY。
        /// </summary>
        /// <param name="mkCURSID"></param>
        /// <param name="mkCURE_simple"></param>
        /// <returns></returns>
        protected WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY MakeEntityFromMKCUREWithSimple(string mkCURSID, NCREMKCandidateUnitResultEntrySimple mkCURE_simple)
        {
            // The parent unit result SID is supplied separately and stored next to the entry's
            // page, item, sub-item and interaction fields.
            WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity = new WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY(mkCURE_simple.SID, mkCURSID, mkCURE_simple.PageResponse, mkCURE_simple.Item, mkCURE_simple.SubItem, mkCURE_simple.Interaction,
                mkCURE_simple.AnswerContent, mkCURE_simple.AnswerDisplay, mkCURE_simple.AnswerParameters);
            return entity;
        }

        /// <summary>
        /// 使用数据库实体NCRE_CBM_MARKING_CANDIDATE_PAPER_RESULT生成对象NCREMKCandidatePaperResultSimple，其信息不完整。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected NCREMKCandidatePaperResultSimple MakeMKCPRWithSimpleFromEntity(WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity)
        {
            NCREMKCandidatePaperResultSimple mkCPR = new NCREMKCandidatePaperResultSimple(entity.SID, entity.CANDIDATE, entity.TESTING, entity.ASSESSMENT, entity.PAPER,
                entity.TOPICNO, entity.DLCS, entity.JSSJ, entity.EMFS, entity.ASSESSMENT_CODE, entity.PROVINCE_CODE, new NCREMKTRContext(entity.CBT_TR_SESSION_SID, entity.CBT_TR_AA_SID, entity.CBT_TR_AAP_SID, entity.CBT_TR_PAPER_SID, entity.CBT_TR_ASSESSMENT_SID, entity.CBT_TR_TESTING_SID, entity.CBT_TR_EXAM_SID));
            return mkCPR;
        }

        /// <summary>
        /// 使用数据库实体NCRE_CBM_MARKING_CANDIDATE_UNIT_RESULT生成对象NCREMKCandidateUnitResultSimple，其信息不完整。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected NCREMKCandidateUnitResultSimple MakeMKCURWithSimpleFromEntity(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity)
        {
            // The integer ANSWER_STATE is turned back into a MarkAnswerState with
            // ConvertFromInteger. The parent paper link is not passed in; it is expressed by which
            // paper result's list receives the object.
            NCREMKCandidateUnitResultSimple mkCUR = new NCREMKCandidateUnitResultSimple(entity.SID, entity.UNIT, entity.CANDIDATE_UNIT_SEQ, entity.SCORE, entity.DETAILS, entity.PARAMETERS, entity.XF_BUNDLE, 
                MarkAnswerState.ConvertFromInteger(entity.ANSWER_STATE), entity.ERROR_CODE);
            return mkCUR;
        }

        /// <summary>
        /// 使用数据库实体NCRE_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY生成对象NCREMKCandidateUnitResultEntrySimple。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected NCREMKCandidateUnitResultEntrySimple MakeMKCUREWithSimpleFromEntity(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity)
        {
            // This is also called with view records, which are accepted here as entry entities.
            return new NCREMKCandidateUnitResultEntrySimple(entity.SID, entity.PAGE_RESPONSE, entity.ITEM, entity.SUBITEM, entity.INTERACTION, entity.ANSWER_CONTENT, entity.ANSWER_DISPLAY, entity.ANSWER_PARAMETERS, entity.ANSWER_STATS);
        }

        /// <summary>
        /// 获取NCREMKCandidateResultSimple, 获取一个考生的所有评卷结果。
        /// </summary>
        /// <param name="candidateSID"></param>
        /// <param name="assessmentSID"></param>
        /// <param name="testingSID"></param>
        /// <param name="examSID"></param>
        /// <returns></returns>
        public NCREMKCandidateResultSimple GetMKCandidateResultSimpleByCandidate(string candidateSID, string assessmentSID, string testingSID, string examSID)
        {
            // The three DAOs are fetched from the factory on every call rather than being kept in
            // fields.
            INCRECBMMKCandidatePaperResultDAO cbmMKCPRDao = cbmMarkingDAOFactory.GetCBMMarkingCandidatePaperResultDAO();
            INCRECBMMKCandidateUnitResultDAO cbmMKCURDao = cbmMarkingDAOFactory.GetCBMMarkingCandidateUnitResultDAO();
            INCRECBMMKCandidateUnitResultEntryDAO cbmMKCUREDao = cbmMarkingDAOFactory.GetCBMMarkingCandidateUnitResultEntryDAO();
            // The root carries the candidate, testing and exam SIDs. assessmentSID serves only as
            // a filter in the three queries.
            NCREMKCandidateResultSimple mkCandidateResultSimple = new NCREMKCandidateResultSimple(candidateSID, testingSID, examSID);

            // The paper results must be loaded first, because the unit and entry passes look their
            // parents up by SID in this list.
            using (NCRECBMMarkingCandidatePaperResultEntityDataReaderBase reader = cbmMKCPRDao.LoadMKCandidatePaperResultsByCandidateSID(candidateSID, assessmentSID, testingSID))
            {
                while (reader.Read())
                {
                    NCREMKCandidatePaperResultSimple mkCPResultSimple = this.MakeMKCPRWithSimpleFromEntity(reader.ReadMarkingCandidatePaperResult());
                    mkCandidateResultSimple.MKCandidatePaperResults.Add(mkCPResultSimple);
                }//end while
            }

            // The using block disposes each reader before the next query starts.
            using (NCRECBMMarkingCandidateUnitResultEntityDataReaderBase reader = cbmMKCURDao.LoadMKCandidateUnitResultsByCandidateSID(candidateSID, assessmentSID, testingSID))
            {
                while (reader.Read())
                {
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entityMKCandiateUnitResult = reader.ReadMarkingCandidateUnitResult();
                    // Debug.Assert is checked only in debug builds. In a release build, a unit
                    // whose paper is not loaded leaves mkCPResultSimple null, and the Add below
                    // throws a NullReferenceException.
                    NCREMKCandidatePaperResultSimple mkCPResultSimple = mkCandidateResultSimple.GetMKCandidatePaperResultBySID(entityMKCandiateUnitResult.CANDIDATE_PAPER_RESULT);
                    System.Diagnostics.Debug.Assert(mkCPResultSimple != null);
                    NCREMKCandidateUnitResultSimple mkCUResultSimple = this.MakeMKCURWithSimpleFromEntity(entityMKCandiateUnitResult);
                    mkCPResultSimple.MKCandidateUnitResults.Add(mkCUResultSimple);
                }
            }

            // The view rows carry CANDIDATE_PAPER_RESULT, so each entry can find its paper
            // directly. It then finds its unit inside that paper without searching every paper.
            using (ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase reader = cbmMKCUREDao.LoadViewMKCandidateUnitResultEntriesByCandidateSID(candidateSID, assessmentSID, testingSID))
            {
                while (reader.Read())
                {
                    VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY viewEntityMKCandiateUnitResultEntry = reader.ReadViewMarkingCandidateUnitResultEntry();
                    NCREMKCandidatePaperResultSimple mkCPResultSimple = mkCandidateResultSimple.GetMKCandidatePaperResultBySID(viewEntityMKCandiateUnitResultEntry.CANDIDATE_PAPER_RESULT);
                    System.Diagnostics.Debug.Assert(mkCPResultSimple != null);
                    // The cast to the base entry type exposes CANDIDATE_UNIT_RESULT, the parent
                    // unit's SID within the paper found above.
                    NCREMKCandidateUnitResultSimple mkCUResultSimple = mkCPResultSimple.GetMKCandidateUnitResultBySID(((WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY)viewEntityMKCandiateUnitResultEntry).CANDIDATE_UNIT_RESULT);
                    System.Diagnostics.Debug.Assert(mkCUResultSimple != null);
                    NCREMKCandidateUnitResultEntrySimple mkCUREResultSimple = this.MakeMKCUREWithSimpleFromEntity(viewEntityMKCandiateUnitResultEntry);
                    mkCUResultSimple.MKCandidateUnitResultEntries.Add(mkCUREResultSimple);
                }//End while
            }
            // The root is returned even when the readers yield no rows; in that case its paper
            // list stays empty.
            return mkCandidateResultSimple;
        }

    }//End class
}//End namespace
