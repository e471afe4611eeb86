namespace TelleRio.Biz.Model.TestRegistration
{
    /// <summary>
    /// 考生报名信息
    /// </summary>
    public abstract class BaseTestCandidateRegistInfo
    {
    }

    /// <summary>
    /// 考生报考（选择科目）的信息
    /// </summary>
    public abstract class BaseTestSubjectSignInfo
    {
    }

    /// <summary>
    /// 考生报考的结果信息
    /// </summary>
    public abstract class BaseTestCandidateSignInfo
    {
    }
}
