using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 数据源是单机数据库时的评卷考生服务(非正式记录)
    /// </summary>
    public class NCRERVMKCandidateService : INCREMKCandidateService
    {
        private RVContext rvContext;
        private TRCandidateContext trCandidateContext;
        public NCRERVMKCandidateService(RVContext rvContext, TRCandidateContext trCandidateContext)
        {
            this.rvContext = rvContext;
            this.trCandidateContext = trCandidateContext;
        }

        #region 评卷考生的服务接口实现
        #region GetMKCandidateBySID
        /// <summary>
        /// 根据评卷考生SID，获取对应的评卷考生实体类
        /// </summary>
        /// <param name="mkTestingSID">应试项目SID编号</param>
        /// <param name="mkCandidateSID">评卷考生SID编号</param>
        public NCREMKCandidate GetMKCandidateBySID(string mkTestingSID, string mkCandidateSID)
        {
            var trCandidate1 = trCandidateContext.Candidate;
            var rtn = new NCREMKCandidate(mkCandidateSID, trCandidate1.TestCode);

            return rtn;
        }
        #endregion

        #region GetMKCandidateByTRCandidateSID
        /// <summary>
        /// 根据应试考生，返回该考生对应的评卷考生
        /// </summary>
        /// <param name="trTestingSID">应试项目的SID编号</param>
        /// <param name="trCandidateSID">应试考生的SID编号</param>
        public NCREMKCandidate GetMKCandidateByTRCandidateSID(string trTestingSID, string trCandidateSID)
        {
            return GetMKCandidateBySID(trTestingSID, trCandidateSID);
        }
        #endregion

        #endregion

    }
}
