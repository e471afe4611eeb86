/*
 * Adapts ignore-style operators to the generic match contract: callers use Match, and derived
 * types decide the result in Ignore.
 */
namespace TelleRio.Support.Specification.Operator.Match
{
    using Define;

    /// <summary>
    /// 忽略类判定。
    /// </summary>
    public abstract class IgnoreMatchOperator: MatchOperatorBase
    {
        /// <summary>
        /// value1 忽略等于 value2
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public abstract bool Ignore(ISpecAttrValue value1, ISpecAttrValue value2);

        /// <summary>
        /// value1 是否符合value2
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public override bool Match(ISpecAttrValue value1, ISpecAttrValue value2)
        {
            // The returned value is exactly what the derived Ignore gives; this class adds no
            // checks of its own.
            return Ignore(value1, value2);
        }
    }
}
