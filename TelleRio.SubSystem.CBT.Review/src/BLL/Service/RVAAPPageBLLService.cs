/*
 * Writes a page's final response for one in-progress paper, through a DAO taken from the injected
 * factory on each call.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Answer;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVAAPPageBLLService
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;

        public RVAAPPageBLLService(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        /// <summary>
        /// 将作答中的试卷的最终作答保存到库中
        /// </summary>
        /// <param name="aap">作答中的试卷唯一标识</param>
        /// <param name="page">作答中试卷中页面唯一标识</param>
        /// <param name="pageResponseFinal">新的最终作答</param>
        public bool SavePageResponseFinal(string aap, string page, string pageResponseFinal)
        {
            ICBTTRAAPPageDAO dao = cbtTRDAOFactory.GetCBTTRAAPPageDAO();
            // A zero count from the update, such as when no record matches the aap and page pair,
            // becomes false instead of an exception.
            return dao.UpdateAAPPageResponseFinalByAAPAndPage(aap, page, pageResponseFinal) > 0;
        }
    }
}
