/*
 * Adapts equality-style operators to the generic match contract: callers use Match, and derived
 * types supply only the Equal test.
 */
namespace TelleRio.Support.Specification.Operator.Match
{
    using Define;

    /// <summary>
    /// 等于判定。
    /// </summary>
    public abstract class EqualMatchOperator:MatchOperatorBase
    {
        /// <summary>
        /// value1 等于 value2
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public abstract bool Equal(ISpecAttrValue value1, ISpecAttrValue value2);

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
            // No extra work is done here; the result is exactly what the derived Equal returns.
            return Equal(value1, value2);
        }
    }
}
