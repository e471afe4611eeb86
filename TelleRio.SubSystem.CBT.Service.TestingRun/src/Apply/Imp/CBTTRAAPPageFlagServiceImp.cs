/*
 * Reads and writes the per-page flag entries of one applied assessment paper through a DAO taken
 * from the injected factory. CBTTRAAPPageFlagFactory converts between the stored entities and the
 * model entries. Loads can cover the whole paper or only selected pages. Saving works entry by
 * entry: it updates first and inserts when the update changes no rows.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp
{
    /// <summary>
    /// 考试运行试卷标记服务实现类
    /// </summary>
    public class CBTTRAAPPageFlagServiceImp : ITRAAPPageFlagService
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;

        public CBTTRAAPPageFlagServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        /// <summary>
        /// A DAO is asked from the factory on every call; SavePageFlagEntries asks once and reuses
        /// it for the whole loop.
        /// </summary>
        protected ICBTTRAAPPageFlagEntryDAO GetCBTTRAAPPageFlagEntryDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageFlagEntryDAO();
        }

        #region ITRAAPPageFlagService 成员

        /// <summary>
        /// Wraps every flag entry stored for the paper in a PaperFlag; it goes through the same
        /// load as GetPageFlagEntries.
        /// </summary>
        public PaperFlag GetPaperFlag(string applyAssessmentPaperSID)
        {
            return new PaperFlag(GetPageFlagEntries(applyAssessmentPaperSID));
        }

        public PageFlagEntryList GetPageFlagEntries(string applyAssessmentPaperSID)
        {
            return CBTTRAAPPageFlagFactory.MakePageFlagEntriesFromEntities(
                GetCBTTRAAPPageFlagEntryDAO().LoadPageFlagEntriesByApplyAssessmentPaper(applyAssessmentPaperSID));
        }

        /// <summary>
        /// Same conversion as GetPageFlagEntries, but the DAO query is limited to the given page
        /// SIDs.
        /// </summary>
        public PageFlagEntryList GetPageFlagEntriesByPages(string applyAssessmentPaperSID, IdentifierList pageSIDs)
        {
            return CBTTRAAPPageFlagFactory.MakePageFlagEntriesFromEntities(
                GetCBTTRAAPPageFlagEntryDAO().LoadPageFlagEntriesByApplyAssessmentPaperAndPages(applyAssessmentPaperSID, pageSIDs));
        }


        public void SavePageFlagEntries(string applyAssessmentPaperSID, PageFlagEntryList pageFlagEntries)
        {
            ICBTTRAAPPageFlagEntryDAO pageFlagEntryDao = GetCBTTRAAPPageFlagEntryDAO();
            foreach (PageFlagEntry pageFlagEntry in pageFlagEntries)
            {
                CBT_TR_AAP_PAGE_FLAG_ENTRY entity = CBTTRAAPPageFlagFactory.MakeEntityFromPageFlagEntry(pageFlagEntry, applyAssessmentPaperSID);
                // Acts as an upsert: when the update reports at least one affected row, nothing
                // more is done; otherwise the entry is inserted.
                if (pageFlagEntryDao.UpdatePageFlagEntryState(entity).IsGreaterThanZero())
                {

                }
                else if (pageFlagEntryDao.InsertPageFlagEntry(entity).IsZero())
                {
                    // Throwing here stops the loop, so entries earlier in the list have already
                    // been written by this method's update or insert calls.
                    throw new System.Exception("插入页面标记项数据失败");
                }
            }
        }

        #endregion
    }
}
