/*
 * Loads the marking inputs for a set of candidates once and holds them in public dictionaries for
 * the result-generation code. Each constructor picks the set differently: by testing, assessment
 * and province SIDs, by one candidate test code, or by a list of candidate SIDs. All three follow
 * the same order. Process records per candidate are loaded first, then the pre-process and extract
 * records per apply-assessment from one DAO call, then paper responses for every candidate's
 * current apply-assessment paper. The response query is built from the process map, so that map
 * must be loaded first. With a null factory nothing is loaded.
 */
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKResultGenerateServiceImp_DataContainer
    {
        /// <summary>
        /// Stored so the private response lookup can reach the DAO factory after construction; it
        /// is set only when a non-null factory is passed.
        /// </summary>
        private ICBTTRDAOFactory cbtTRDAOFactory;
        /// <summary>
        /// 记录考生和applyAssessment的对照腾格
        /// </summary>
        public Dictionary<string, CBT_TR_APPLY_ASSESSMENT_PROCESS> dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS;

        /// <summary>
        /// applyAssessmentSID --> list CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS 后处理结果
        /// </summary>
        public Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS;

        /// <summary>
        /// applyAssessmentSID --> CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT 试卷加工结果
        /// </summary>
        public Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT;

        /// <summary>
        /// applyAssessmentPaper --> item response（考生的试卷应答模型）
        /// </summary>
        public Dictionary<string, PaperResponse> dic_applyAssessmentPaperSID_PaperResponse;

        /// <summary>
        /// 记录Tr Paper 和 TrMarking.Paper的Dictionary
        /// </summary>
        public Dictionary<string, NCREMKPaper> dic_trPaperSID_STDCBTMarkingPaper = new Dictionary<string, NCREMKPaper>();

        /// <summary>
        /// Scopes the load to every candidate matching the given testing, assessment and province
        /// SIDs.
        /// </summary>
        public NCREMKResultGenerateServiceImp_DataContainer(ICBTTRDAOFactory cbtTRDAOFactory, string trTestingSID, string trAssessmentSID, string dvProvince)
        {
            // A null factory leaves every map except the trPaper map null, so callers must not
            // read them in that case.
            if (cbtTRDAOFactory != null)
            {
                this.cbtTRDAOFactory = cbtTRDAOFactory;

                dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS = cbtTRDAOFactory.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByProvinceAndAssessment(trTestingSID, trAssessmentSID, dvProvince);

                // One DAO call returns both groupings as a pair: Key holds the pre-process lists
                // and Value holds the extract lists, each keyed by apply-assessment SID.
                var assessProcessResult = cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO().LoadApplyAssessmentProcessAndExtractByProvinceAndAssessment(trTestingSID, trAssessmentSID, dvProvince);
                dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS = assessProcessResult.Key;
                dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT = assessProcessResult.Value;

                // The requested paper SIDs come from each process record's
                // CURRENT_APPLY_ASSESSMENT_PAPER, so two candidates sharing a paper SID pass that
                // SID twice.
                dic_applyAssessmentPaperSID_PaperResponse = GetDic_ApplyAssessmentPaperSID_PaperResponse(
                    dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS.Values.ToList().Select(t => t.CURRENT_APPLY_ASSESSMENT_PAPER));
            }
        }

        /// <summary>
        /// Relies on cbtTRDAOFactory having been set, so it is only called inside a constructor's
        /// non-null branch. The Select sequence it receives is deferred and is walked only when the
        /// DAO reads it.
        /// </summary>
        private Dictionary<string, PaperResponse> GetDic_ApplyAssessmentPaperSID_PaperResponse(IEnumerable<string> applyAssessmentPaperSIDList)
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseEntryDAO().GetDic_ApplyAssessmentPaperSID_PaperResponse(applyAssessmentPaperSIDList);
        }

        /// <summary>
        /// Same load order as the first constructor, scoped to the single candidate test code.
        /// </summary>
        public NCREMKResultGenerateServiceImp_DataContainer(ICBTTRDAOFactory cbtTRDAOFactory, string candidateTestCode)
        {
            if (cbtTRDAOFactory != null)
            {
                this.cbtTRDAOFactory = cbtTRDAOFactory;

                dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS = cbtTRDAOFactory.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByCandidateTestCode(candidateTestCode);

                var assessProcessResult = cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO().LoadApplyAssessmentProcessAndExtractByCandidateTestCode(candidateTestCode);
                dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS = assessProcessResult.Key;
                dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT = assessProcessResult.Value;

                dic_applyAssessmentPaperSID_PaperResponse = GetDic_ApplyAssessmentPaperSID_PaperResponse(
                    dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS.Values.ToList().Select(t => t.CURRENT_APPLY_ASSESSMENT_PAPER));
            }
        }

        /// <summary>
        /// Same load order again, scoped to the listed candidate SIDs.
        /// </summary>
        public NCREMKResultGenerateServiceImp_DataContainer(ICBTTRDAOFactory cbtTRDAOFactory, List<string> candidateSidList)
        {
            if (cbtTRDAOFactory != null)
            {
                this.cbtTRDAOFactory = cbtTRDAOFactory;

                dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS = cbtTRDAOFactory.GetCBTTRApplyAssessmentFinalDAO().LoadApplyAssessmentProcessByCandidateSidList(candidateSidList);

                var assessProcessResult = cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO().LoadApplyAssessmentProcessAndExtractByCandidateSidList(candidateSidList);
                dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS = assessProcessResult.Key;
                dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT = assessProcessResult.Value;

                dic_applyAssessmentPaperSID_PaperResponse = GetDic_ApplyAssessmentPaperSID_PaperResponse(
                    dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS.Values.ToList().Select(t => t.CURRENT_APPLY_ASSESSMENT_PAPER));
            }
        }
    }
}
