namespace TelleRio.Biz.Model.Candidate
{
    /// <summary>
    /// 考生
    /// </summary>
    public abstract class BaseCandidate
    {
    }
}
