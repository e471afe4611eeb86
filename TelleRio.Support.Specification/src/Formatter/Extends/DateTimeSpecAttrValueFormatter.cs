/*
 * Passes a date-time spec value through unchanged; it has no properties of its own, so it
 * serializes to just its type and copies nothing on load.
 */
namespace TelleRio.Support.Specification.Formatter.Extends
{
    using Define;

    /// <summary>
    /// 日期时间spec属性值格式化器。
    /// </summary>
    public class DateTimeSpecAttrValueFormatter : SpecAttrValueFormatterBase
    {
        /// <summary>
        /// 格式 spec 属性值。
        /// </summary>
        /// <param name="attrValue">spec属性值。</param>
        /// <returns>返回格式化后的属性值。</returns>
        public override object Format(ISpecAttrValue attrValue)
        {
            return attrValue.GetCalcValue();
        }
    }
}
