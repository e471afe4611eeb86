/*
 * Adapts membership-style operators to the generic match contract. It also holds SplitChar, a
 * public static field shared by every derived type, so changing it changes how all of them split
 * their right-hand lists.
 */
namespace TelleRio.Support.Specification.Operator.Match
{
    using Define;

    /// <summary>
    /// 是否在判定。
    /// </summary>
    public abstract class InMatchOperator : MatchOperatorBase
    {
        /// <summary>
        /// 分割符。
        /// </summary>
        public static char SplitChar = '\n';

        /// <summary>
        /// value1 是否在值value2中。
        /// </summary>
        /// <param name="value1">值1，作为左值。</param>
        /// <param name="value2">值2，作为右值。</param>
        /// <returns>
        /// true:符合。
        /// false:不符合。
        /// </returns>
        public abstract bool In(ISpecAttrValue value1, ISpecAttrValue value2);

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
            // The result is exactly what the derived In returns.
            return In(value1, value2);
        }
    }
}
