/*
 * Answers assessment lookups in review mode without any stored records. An assessment is built
 * straight from the SID it is asked for. A lookup by testing-run assessment SID goes down the same
 * path, so the two SIDs are treated as one value. Both list queries throw NotSupportedException,
 * so callers must not use this service to enumerate assessments. No state is held between calls.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 数据源是单机数据库时的评卷试卷服务(非正式记录)
    /// </summary>
    public class NCRERVMKAssessmentService : INCREMKAssessmentService
    {
        public NCRERVMKAssessmentService()
        {
        }

        #region 评卷科目的服务接口实现

        #region GetMKAssessmentsBySID
        /// <summary>
        /// 根据评卷科目SID获取评卷科目信息类
        /// </summary>
        /// <param name="mkAssessmentSID">评卷科目的SID编号</param>
        /// <param name="mkTestingSource">操作机构</param>
        public NCREMKAssessment GetMKAssessmentsBySID(string mkAssessmentSID, INCREMKTestingSource mkTestingSource = null)
        {
            // mkTestingSource is not passed on, so the assessment comes only from MakeWithSID
            // applied to the given SID.
            return NCREMKAssessment.MakeWithSID(mkAssessmentSID);
        }

        #endregion

        /// <summary>
        /// 评卷模式只认识当前科目, so listing a testing's assessments is not supported.
        /// </summary>
        public System.Collections.Generic.List<NCREMKAssessment> GetMKAssessmentsByMKTestingSID(string mkTestingSID, INCREMKTestingSource mkTestingSource = null)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Filtering by manual-marking state also throws NotSupportedException, just like listing
        /// by testing.
        /// </summary>
        public System.Collections.Generic.List<NCREMKAssessment> GetMKAssessmentsByManualExistState(string mkTestingSID, bool manualExistState, INCREMKTestingSource mkTestingSource = null)
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region 应试科目的服务接口实现

        #region GetMKAssessmentsByTRAssessmentSID
        /// <summary>
        /// 根据应试科目SID，获取评卷科目信息类(一对一关系)
        /// </summary>
        /// <param name="trAssessmentSID">应试科目的SID编号</param>
        /// <param name="mkTestingSource">操作机构</param>
        public NCREMKAssessment GetMKAssessmentsByTRAssessmentSID(string trAssessmentSID, INCREMKTestingSource mkTestingSource = null)
        {
            // The one-to-one relation holds because the testing-run assessment SID is passed
            // through unchanged as the marking assessment SID. For example, "A01" yields the same
            // result as GetMKAssessmentsBySID("A01").
            return GetMKAssessmentsBySID(trAssessmentSID, mkTestingSource);
        }
        #endregion

        #endregion
    }
}
