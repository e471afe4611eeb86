/*
 * Reads and writes a candidate's page responses through DAOs taken from the factory given at
 * construction. A response is stored as a header row plus its entry rows, and the page row tracks
 * the final response and a running duration total. Each public method fetches fresh DAOs from the
 * factory on every call and keeps no other state.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DAL.Adaption;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 测试运行备份数据服务
    /// </summary>
    public class CBTTRReplyBackupService : ITRReplyBackupService
    {
        private ICBTTRDAOFactory trDAOFactory;

        public CBTTRReplyBackupService(ICBTTRDAOFactory trDAOFactory)
        {
            this.trDAOFactory = trDAOFactory;
        }

        protected ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO()
        {
            return trDAOFactory.GetCBTTRAAPPageResponseDAO();
        }
        protected ICBTTRAAPPageResponseEntryDAO GetCBTTRAAPPageResponseEntryDAO()
        {
            return trDAOFactory.GetCBTTRAAPPageResponseEntryDAO();
        }
        protected ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return trDAOFactory.GetCBTTRAAPPageDAO();
        }

        public PageResponse LoadLatestPageResponse(string applyAssessmentPaperSID, string pageSID)
        {
            ICBTTRAAPPageResponseDAO pageResponseDAO = GetCBTTRAAPPageResponseDAO();
            ICBTTRAAPPageResponseEntryDAO pageResponseEntryDAO = GetCBTTRAAPPageResponseEntryDAO();

            // Only the page's final response is loaded, and when there is none the method returns
            // null rather than an empty response. Otherwise the entries are fetched by the
            // header's SID and merged into one PageResponse.
            var pageResponseEntity = pageResponseDAO.LoadFinalPageResponseByApplyAssessmentPaper(applyAssessmentPaperSID, pageSID);
            if (pageResponseEntity == null)
            {
                return null;
            }
            var pageResponseEntryEntities = pageResponseEntryDAO.LoadPageResponseEntriesByPageResponseSID(pageResponseEntity.SID);
            return CBTTRAAPPageResponseFactory.MakeFullPageResponseFromEntity(pageResponseEntity, pageResponseEntryEntities);
        }

        /// <summary>
        /// Inserts the page response header first and then one row per entry, and makes it the page's
        /// final response (the page's row must exist). There is no
        /// transaction here, so a failure partway can leave a header with only some of its entries.
        /// </summary>
        public void AddPageResponse(string applyAssessmentPaperSID, PageResponse pageResponse)
        {
            ICBTTRAAPPageResponseDAO pageResponseDAO = GetCBTTRAAPPageResponseDAO();
            ICBTTRAAPPageResponseEntryDAO pageResponseEntryDAO = GetCBTTRAAPPageResponseEntryDAO();
            pageResponseDAO.InsertPageResponse(CBTTRAAPPageResponseFactory.MakeEntiryFromPageResponse(pageResponse, applyAssessmentPaperSID));
            foreach (var entry in pageResponse.Entries)
            {
                // Each entry entity is built from the entry together with its parent response,
                // tying the row to the header inserted above.
                pageResponseEntryDAO.InsertPageResponseEntry(CBTTRAAPPageResponseFactory.MakeEntityFromPageResponseEntry(entry, pageResponse));
            }
            GetCBTTRAAPPageDAO().UpdateAAPPageResponseFinalByAAPAndPage(applyAssessmentPaperSID, pageResponse.Page, pageResponse.SID);
        }

        /// <summary>
        /// The duration is added to the page's stored sum rather than written over it, so two calls
        /// with 12.5 and 7.5 raise the sum by 20.
        /// </summary>
        public void UpdatePageResponseDuration(string applyAssessmentPaperSID, string page, float duration)
        {
            GetCBTTRAAPPageDAO().IncreaseAAPPageDurationSum(applyAssessmentPaperSID, page, duration);
        }
    }

}
