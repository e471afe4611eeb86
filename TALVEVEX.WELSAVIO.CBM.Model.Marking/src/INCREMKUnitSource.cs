namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// 返回NCREMKUnit单元的工厂接口
    /// </summary>
    public interface INCREMKUnitSource
    {
        /// <summary>
        /// 按照SID查找符合条件的NCREMKUnit，本方法不返回null值。
        /// </summary>
        /// <param name="mkUnitSID">NCREMKUnit的标识</param>
        /// <returns></returns>
        NCREMKUnit GetMKUnitBySID(string mkUnitSID);
    }
}
