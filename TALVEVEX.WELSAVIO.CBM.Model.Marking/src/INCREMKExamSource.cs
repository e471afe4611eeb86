namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKExam考试的工厂接口
    /// </summary>
    public interface INCREMKExamSource
    {
        /// <summary>
        /// 按照SID查找符合条件的NCREMKExam，本方法不返回null值。
        /// </summary>
        /// <param name="mkExamSID">Exam的标识</param>
        /// <returns></returns>
        NCREMKExam GetMKExamBySID(string mkExamSID);
    }
}
