/*
 * Reads and writes the page flag entries stored for one applied assessment paper, using a DAO from
 * the injected factory for storage and CBTTRAAPPageFlagFactory for conversion. Reads load the
 * entities for the whole paper or for a list of page SIDs and turn them into a PageFlagEntryList,
 * which GetPaperFlag wraps in a PaperFlag. Saving works entry by entry as an upsert: an update is
 * tried first, and an insert follows only when no row was updated. No transaction is opened here,
 * so a caller that needs all entries saved together must supply one, as
 * RVTRBLLService.SubmitPageFlag does.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    // 考生应用页面标记服务
    public class RVAAPPageFlagBLLService
    {
        /// <summary>
        /// Supplies a DAO on each call; this service caches none.
        /// </summary>
        private ICBTTRDAOFactory cbtTRDAOFactory;

        public RVAAPPageFlagBLLService(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        protected ICBTTRAAPPageFlagEntryDAO GetCBTTRAAPPageFlagEntryDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageFlagEntryDAO();
        }

        // 获取页面标记
        public PaperFlag GetPaperFlag(string applyAssessmentPaperSID)
        {
            // Loads every flag entry of the paper, so the PaperFlag covers all its pages, not just
            // one.
            return new PaperFlag(GetPageFlagEntries(applyAssessmentPaperSID));
        }

        // 获取页面标记项集，应用试卷编号
        public PageFlagEntryList GetPageFlagEntries(string applyAssessmentPaperSID)
        {
            /////////////////////////data access///////////////////////// 
            var entities = GetCBTTRAAPPageFlagEntryDAO().LoadPageFlagEntriesByApplyAssessmentPaper(applyAssessmentPaperSID);
            /////////////////////////data access///////////////////////// 

            return CBTTRAAPPageFlagFactory.MakePageFlagEntriesFromEntities(entities);
        }

        // 获取页面标记项集，应用试卷编号
        public PageFlagEntryList GetPageFlagEntriesByPages(string applyAssessmentPaperSID, IdentifierList pageSIDs)
        {
            /////////////////////////data access///////////////////////// 
            var entities = GetCBTTRAAPPageFlagEntryDAO().LoadPageFlagEntriesByApplyAssessmentPaperAndPages(applyAssessmentPaperSID,
                pageSIDs);
            /////////////////////////data access///////////////////////// 

            return CBTTRAAPPageFlagFactory.MakePageFlagEntriesFromEntities(entities);
        }

        // 保存页面标记项集，应用试卷编号
        public void SavePageFlagEntries(string applyAssessmentPaperSID, PageFlagEntryList pageFlagEntries)
        {
            /////////////////////////data access///////////////////////// 
            ICBTTRAAPPageFlagEntryDAO aapPageFlagEntryDAO = GetCBTTRAAPPageFlagEntryDAO();
            /////////////////////////data access///////////////////////// 

            foreach (PageFlagEntry pageFlagEntry in pageFlagEntries)
            {
                // The entity carries the applied paper SID along with the entry, so each row is
                // keyed to this applied paper.
                CBT_TR_AAP_PAGE_FLAG_ENTRY aapPageFlagEntry = CBTTRAAPPageFlagFactory.MakeEntityFromPageFlagEntry(
                    pageFlagEntry, applyAssessmentPaperSID);

                /////////////////////////data access///////////////////////// 
                if (IntCount.IsGreaterThanZero(aapPageFlagEntryDAO.UpdatePageFlagEntryState(aapPageFlagEntry)))
                /////////////////////////data access///////////////////////// 
                {
                    // An update that touched at least one row means the entry already existed, so
                    // no insert is tried.
                    continue;
                }
                /////////////////////////data access///////////////////////// 
                else if (IntCount.IsZero(aapPageFlagEntryDAO.InsertPageFlagEntry(aapPageFlagEntry)))
                /////////////////////////data access///////////////////////// 
                {
                    // Reached when the update changed nothing and the insert also reported zero
                    // rows. Entries before this one have already been written, and only an
                    // enclosing transaction undoes them. An empty list makes no database calls.
                    throw new System.Exception("插入页面标记项数据失败");
                }
            }
        }
    }
}
