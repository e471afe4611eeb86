/*
 * Holder for a property key, its parameter value and a description, read from a find-parameter
 * element.
 */
namespace TALVEVEX.DorsaLin.DorsaLinRule.Office
{
    /// <summary>
    /// 考点属性：属性键、属性参数值及其说明
    /// </summary>
    public class OfficePropValueBase
    {
        public string PropKey { get; set; }

        public string PropVal { get; set; }

        public string PropValDesc { get; set; }
    }
}
