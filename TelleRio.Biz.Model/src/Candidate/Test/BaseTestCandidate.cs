namespace TelleRio.Biz.Model.Candidate.Test
{
    /// <summary>
    /// 参加一次测试的考生
    /// </summary>
    public abstract class BaseTestCandidate
    {
        public abstract string GetSID();

        /// <summary>
        /// 考生的测试代码（准考证号等）
        /// </summary>
        public abstract string GetTestCode();
    }
}
