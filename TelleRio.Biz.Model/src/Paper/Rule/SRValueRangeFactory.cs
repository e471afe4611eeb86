/*
 * Builds value ranges for paper rules, either from a range name plus raw values or from an XML
 * description, and maps a formula to the kind of range it needs. For SXZFW, the attribute type
 * decides the range kind. Instance() creates one shared factory on its first call, and the
 * constructor is protected. The XML path reads the name and the value strings and then passes them
 * to the name-plus-values path, which does the conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public class SRValueRangeFactory
    {
        /// <summary>
        /// Holds the object that Instance() returns; it stays null until the first call.
        /// </summary>
        private static SRValueRangeFactory valueRangeFactory = null;

        protected SRValueRangeFactory()
        {
            InitClass();
        }

        private void InitClass()
        {
        }

        /// <summary>
        /// 获取值域
        /// </summary>
        /// <param name="name"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public ISRValueRange GetValueRange(SRValueRangeName.Names name, params object[] values)
        {
            SRValueRangeName srvrName = SRValueRangeName.GetSRValueRangeName(name);
            switch (srvrName.Name)
            {
                // Number and DateTime read only the first two values as minimum and maximum. With
                // fewer than two values the index throws, and any extra values are ignored.
                case SRValueRangeName.Names.Number:
                    float minValue = Convert.ToSingle(values[0]);
                    float maxValue = Convert.ToSingle(values[1]);
                    return new SRNumericValueRange(minValue, maxValue);
                case SRValueRangeName.Names.DateTime:
                    DateTime dtMinValue = Convert.ToDateTime(values[0]);
                    DateTime dtMaxValue = Convert.ToDateTime(values[1]);
                    return new SRDateTimeValueRange(dtMinValue, dtMaxValue);
                case SRValueRangeName.Names.Text:
                    // Text keeps every value as a string. Select is lazy, so the conversion runs
                    // each time the range enumerates its texts.
                    IEnumerable<string> texts = values.Select(item => Convert.ToString(item));
                    return new SRTextValueRange(texts);
                // Any other name, such as DXXMB, yields null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Expects a ValueRange root with a Name element and a Values element of Value children,
        /// e.g.
        /// &lt;ValueRange&gt;&lt;Name&gt;n&lt;/Name&gt;&lt;Values&gt;&lt;Value&gt;1&lt;/Value&gt;&lt;Value&gt;5&lt;/Value&gt;&lt;/Values&gt;&lt;/ValueRange&gt;.
        /// A missing Name or Values element throws. The values stay strings for the other overload
        /// to convert.
        /// </summary>
        public ISRValueRange GetValueRange(string content)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);
            XmlNode rootNode = doc.SelectSingleNode("ValueRange");
            XmlNode nameNode = rootNode.SelectSingleNode("Name");
            // The Name text must parse as an integer, which is cast directly to the enum.
            SRValueRangeName.Names name = (SRValueRangeName.Names)Convert.ToInt32(nameNode.InnerText);
            XmlNode valuesNode = rootNode.SelectSingleNode("Values");
            List<object> valueList = new List<object>();
            var valueNodes = valuesNode.SelectNodes("Value");
            foreach (XmlNode valueNode in valueNodes)
            {
                valueList.Add(valueNode.InnerText);
            }
            return GetValueRange(name, valueList.ToArray<object>());
        }

        /// <summary>
        /// 获取适用此公式的值域的类型
        /// </summary>
        /// <param name="formulaName"></param>
        /// <param name="typeDefType"></param>
        /// <returns></returns>
        public SRValueRangeName.Names GetValueRangeType(SRFormulaName.Names formulaName, SRAttributeType typeDefType)
        {
            // The listed statistical formulas give Number, SYSJZ gives DateTime, SYWBZ gives Text,
            // and DXXMB gives its own kind. SXZFW defers to the attribute type, and any formula
            // not listed falls back to Number.
            switch (formulaName)
            {
                case SRFormulaName.Names.TMSL:
                case SRFormulaName.Names.QH:
                case SRFormulaName.Names.PJZ:
                case SRFormulaName.Names.TFJQPJZ:
                case SRFormulaName.Names.BZC:
                case SRFormulaName.Names.XGXS:
                case SRFormulaName.Names.BHTDSXDTMSL:
                    return SRValueRangeName.Names.Number;
                case SRFormulaName.Names.SYSJZ:
                    return SRValueRangeName.Names.DateTime;
                case SRFormulaName.Names.SYWBZ:
                    return SRValueRangeName.Names.Text;
                case SRFormulaName.Names.DXXMB:
                    return SRValueRangeName.Names.DXXMB;
                case SRFormulaName.Names.SXZFW:
                    return GetValueRangeType(typeDefType);
                default:
                    return SRValueRangeName.Names.Number;
            }
        }

        /// <summary>
        /// 根据属性类型的定义返回值域类型
        /// </summary>
        /// <param name="typeDefType"></param>
        /// <returns></returns>
        public static SRValueRangeName.Names GetValueRangeType(SRAttributeType typeDefType)
        {
            // SingleNum gives Number, DateTime gives DateTime, and every other attribute type
            // gives Text.
            switch (typeDefType)
            {
                case SRAttributeType.SingleNum:
                    return SRValueRangeName.Names.Number;
                case SRAttributeType.DateTime:
                    return SRValueRangeName.Names.DateTime;
                default:
                    return SRValueRangeName.Names.Text;
            }
        }

        /// <summary>
        /// Creates the factory on the first call and returns that same object on later calls.
        /// </summary>
        public static SRValueRangeFactory Instance()
        {
            if (valueRangeFactory == null)
            {
                valueRangeFactory = new SRValueRangeFactory();
            }
            return valueRangeFactory;
        }
    }
}
