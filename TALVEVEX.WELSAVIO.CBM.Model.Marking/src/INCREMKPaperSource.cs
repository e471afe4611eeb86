namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKPaper试卷的工厂接口
    /// </summary>
    public interface INCREMKPaperSource
    {
        /// <summary>
        /// 按照SID查找符合条件的NCREMKPaper，本方法不返回null值。
        /// </summary>
        /// <param name="mkPaperSID">MKPaper的标识</param>
        /// <returns></returns>
        NCREMKPaper GetMKPaperBySID(string mkPaperSID);

        /// <summary>
        /// 按照TRPaperSID查找对应的NCREMKPaper，本方法不返回null值。
        /// </summary>
        /// <param name="trPaperSID">TRPaper的标识</param>
        /// <returns></returns>
        NCREMKPaper GetMKPaperByTRPaperSID(string trPaperSID);
    }
}
