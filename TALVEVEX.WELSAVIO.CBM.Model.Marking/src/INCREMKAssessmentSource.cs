namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKAssessment评估对象的工厂接口
    /// </summary>
    public interface INCREMKAssessmentSource
    {
        /// <summary>
        /// 按照SID查找符合条件的NCREMKAssessment，本方法不返回null值。
        /// </summary>
        /// <param name="mkAssessmentSID">MKAssessment的标识</param>
        /// <returns></returns>
        NCREMKAssessment GetMKAssessmentBySID(string mkAssessmentSID);
    }
}
