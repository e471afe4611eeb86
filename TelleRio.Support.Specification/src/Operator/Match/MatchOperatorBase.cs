namespace TelleRio.Support.Specification.Operator.Match
{
    using Define;

    /// <summary>
    /// 比较符运算器。
    /// </summary>
    public abstract class MatchOperatorBase : OperatorBase
    {
        /// <summary>
        /// value1 是否符合value2
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public abstract bool Match(ISpecAttrValue value1, ISpecAttrValue value2);
    }
}
