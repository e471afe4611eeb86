namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKTesting实考的工厂接口
    /// </summary>
    public interface INCREMKTestingSource
    {
        /// <summary>
        /// 按照SID查找符合条件的MKTesting，本方法不返回null值。
        /// </summary>
        /// <param name="mkTestingSID">MKTesting的标识</param>
        /// <returns></returns>
        NCREMKTesting GetMKTestingBySID(string mkTestingSID);
    }
}
