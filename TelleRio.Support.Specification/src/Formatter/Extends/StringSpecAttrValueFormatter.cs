/*
 * Normalizes strings before comparison under a set of public flags. Because the flags are public
 * read-write properties, they are what the base class serializes and what CopyFrom restores.
 */
using System;

namespace TelleRio.Support.Specification.Formatter.Extends
{
    using Define;
    using System.Xml.Serialization;
    using Support.Functions;

    /// <summary>
    /// 字符串spec属性值格式化器。
    /// </summary>
    public class StringSpecAttrValueFormatter : SpecAttrValueFormatterBase
    {
        /// <summary>
        /// 是否忽略空格。
        /// </summary>
        public bool NoWhitespace { get; set; }

        /// <summary>
        /// 是否忽略全角。
        /// </summary>
        public bool IgnoreFullWidth { get; set; }

        /// <summary>
        /// 是否去掉两侧的空格。
        /// </summary>
        public bool IsTrim { get; set; }

        /// <summary>
        /// 是否忽略标点符号。
        /// </summary>
        public bool NoPunctuation { get; set; }

        /// <summary>
        /// 是否只保留一个空格。
        /// </summary>
        public bool OnlyOneWhitespace { get; set; }

        /// <summary>
        /// 是否区分大小写。
        /// </summary>
        public bool CaseSensitive { get; set; }

        /// <summary>
        /// 格式化属性值。
        /// </summary>
        /// <param name="attrValue">属性值。</param>
        /// <returns>返回格式化后的属性值。</returns>
        public override object Format(ISpecAttrValue attrValue)
        {
            string s = string.Empty;
            // A null calc value becomes the empty string, and any other value goes through
            // ToString, so non-string values are compared by their text.
            if (attrValue.GetCalcValue() != null)
            {
                s = attrValue.GetCalcValue().ToString();
            }
            return GetFormatterString(s);
        }

        /// <summary>
        /// 构造一个字符串格式化器。
        /// </summary>
        public StringSpecAttrValueFormatter()
        {
            // The defaults turn on full-width handling, trimming and case folding, and leave
            // punctuation and space removal off.
            IgnoreFullWidth = true;
            IsTrim = true;
            NoPunctuation = false;
            NoWhitespace = false;
            OnlyOneWhitespace = true;
            CaseSensitive = false;
        }


        /// <summary>
        /// 格式化字符串。
        /// </summary>
        /// <param name="attrString">属性字符串。</param>
        /// <returns>返回格式化后的字符串。</returns>
        public string Format(string attrString)
        {
            return GetFormatterString(attrString);
        }

        /// <summary>
        /// 获取格式化后的字符串。
        /// </summary>
        /// <param name="input">输入的原始字串。</param>
        /// <returns>返回格式化后的字符串。</returns>
        public string GetFormatterString(string input)
        {
            // The steps run in a fixed order: trimming sees the result of the full-width step, and
            // lower-casing comes last, after every removal.
            if (IgnoreFullWidth)
            {
                input = StringHelper.IgnoreFullWidth(input);
            }

            if (IsTrim)
            {
                // Trim strips all leading and trailing whitespace characters, including tabs,
                // carriage returns and newlines.
                input = input.Trim();
            }

            if (NoPunctuation)
            {
                input = StringHelper.NoPunctuation(input);
            }

            if (NoWhitespace)
            {
                // Only the plain space character is removed; tabs and newlines stay.
                input = input.Replace(" ", "");
            }

            if (OnlyOneWhitespace) input = StringHelper.OnlyOneWhitespace(input);

            if (!CaseSensitive)
            {
                // ToLower uses the current culture, so results can differ between machines with
                // different culture settings.
                input = input.ToLower();
            }

            return input;
        }
    }
}
