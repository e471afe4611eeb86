namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKCandidatePaperResult考生得分的工厂接口
    /// </summary>
    public interface INCREMKCandidatePaperResultSource
    {
        /// <summary>
        /// 按照SID查找符合条件的MKCandidatePaperResult，本方法不返回null值。
        /// </summary>
        /// <param name="mkCandidatePaperResultSID">MKCandidatePaperResult的标识</param>
        /// <returns></returns>
        NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID);
    }
}
