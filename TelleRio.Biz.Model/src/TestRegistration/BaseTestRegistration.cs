using TelleRio.Support.Specification;
using TelleRio.Biz.Model.Test;
using TelleRio.Biz.Model.Subject.Test;
using TelleRio.Biz.Model.Exam;
using TelleRio.Biz.Model.Candidate.Test;
using TelleRio.Biz.Model.TestArrange;

namespace TelleRio.Biz.Model.TestRegistration
{
  /// <summary>
  /// 报名
  /// </summary>
  public abstract class BaseTestRegistration
  {
    /// <summary>
    /// 为指定报名构造报名方式
    /// </summary>
    /// <param name="testCandidateRegistInfo">指定的报名信息</param>
    /// <returns>返回的报名方式</returns>
    public abstract BaseTestCandidateRegist GetTestCandidateRegist(BaseTestCandidateRegistInfo testCandidateRegistInfo);

    /// <summary>
    /// 为指定科目构造方式
    /// </summary>
    /// <param name="testCandidate">指定的考生</param>
    /// <param name="testSignSelectInfo">指定的签到信息</param>
    /// <returns>返回的科目签到方式</returns>
    public abstract BaseTestCandidateSign GetTestCandidateSign(BaseTestCandidate testCandidate, BaseTestSubjectSignInfo testSignSelectInfo);
    
    #region Reference

    /// <summary>
    /// 得到批次
    /// </summary>
    /// <returns>批次引用</returns>
    public abstract BaseTestBatch GetTestBatchRef();

    #endregion
  }
}
