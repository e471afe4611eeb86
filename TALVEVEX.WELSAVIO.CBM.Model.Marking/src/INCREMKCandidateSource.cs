namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKCandidate考生的工厂接口
    /// </summary>
    public interface INCREMKCandidateSource
    {
        /// <summary>
        /// 按照SID查找符合条件的MKCandidate，本方法不返回null值。
        /// </summary>
        /// <param name="mkCandidateSID">MKCandidate的标识</param>
        /// <returns></returns>
        NCREMKCandidate GetMKCandidateBySID(string mkCandidateSID);
    }
}
