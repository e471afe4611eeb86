/*
 * Assembles a candidate's final paper response for one apply-assessment-paper SID. The final page
 * response records are loaded and converted into PageResponse objects. The entries for all of
 * those pages are then fetched in one batch keyed by page response SID and attached page by page.
 * The filled list is wrapped in a PaperResponse. Both DAOs come from the factory given to the
 * constructor.
 */
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib;
using TelleRio.SubSystem.CBT.DAL.Exception;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 测试应答服务
    /// </summary>
    public class NCREMKTRResponseServiceImp : INCREMKTRResponseService
    {
        //------------------------------
        private ICBTTRDAOFactory cbtTRDAOFactory = null;

        public NCREMKTRResponseServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        //-----------
        protected ICBTTRAAPPageResponseDAO GetCBTTestingRunResponseDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseDAO();
        }

        protected ICBTTRAAPPageResponseEntryDAO GetCBTTestingRunResponseEntryDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseEntryDAO();
        }

        protected PageResponseList LoadFinalPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // Only final page responses are read; the factory converts the entities into a
            // PageResponseList.
            var entities_PageResponse = GetCBTTestingRunResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID);
            return CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(entities_PageResponse);
        }

        protected void FillPageResponses(PageResponseList pageResponses)
        {
            // One query covers every page in the list, and the result maps each page response SID
            // to its entry entities.
            var pageResponseEntryEntitiesMap = GetCBTTestingRunResponseEntryDAO().
                LoadPageResponseEntriesByPageResponseSIDs(pageResponses.GetSIDs());
            // 应答条目
            foreach (PageResponse pageResponse in pageResponses)
            {
                // A page with no entries in the map stays in the list with no entries attached.
                if (!pageResponseEntryEntitiesMap.ContainsKey(pageResponse.SID))
                {
                    continue;
                }
                // The entries are built against a source wrapping their own page.
                ObjectPageResponseSource pageResponseSource = new ObjectPageResponseSource(pageResponse);
                pageResponse.AddPageResponseEntries(CBTTRAAPPageResponseFactory.MakePageResponseEntriesFromEntities(
                    pageResponseEntryEntitiesMap[pageResponse.SID],
                    pageResponseSource));
            }
        }

        //------
        // 获取考生的正式应答
        // 参数：ApplyAssessmentPaper SID
        // 返回：试卷应答对象（空表示应答数据没找到）
        public PaperResponse GetFinalPaperResponseByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // 取页应答
            PageResponseList pageResponses = LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID);
            // Must run after the pages are loaded, since the entry lookup is keyed by their SIDs.
            FillPageResponses(pageResponses);
            //-------
            PaperResponse paperResponse = new PaperResponse(pageResponses);
            return paperResponse;
        }

    }
}
