/*
 * Wraps a browser family choice, IE or WebKit, with optional display text, and adds static helpers
 * that convert it to integers and to a label. Make and the value-only constructor leave Text null.
 * ToString returns Text directly with no fallback, so such instances print as null, while one
 * built with text prints that text. Equality and hashing use Value alone.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    public class TRDisplayViewWebBrowserFamilyUsingOption
    {
        #region 辅助方法                   
        /// <summary>
        /// No member has the value 0, so default(OptionValue) matches neither IE nor WebKit; this
        /// includes what the parameterless constructor leaves in Value.
        /// </summary>
        public enum OptionValue
        {
            IE = 1,
            WebKit = 2
        }
        public static TRDisplayViewWebBrowserFamilyUsingOption Make(OptionValue value)
        {
            return new TRDisplayViewWebBrowserFamilyUsingOption(value);
        }
        /// <summary>
        /// languageFamily is defaulted but never read, so the labels are the same for every
        /// language; values other than 1 and 2 return an empty string.
        /// </summary>
        public static string FormatToString(OptionValue flagValue, LanguageFamily languageFamily = null)
        {
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            switch (flagValue)
            {
                case OptionValue.IE:
                    return "IE";
                case OptionValue.WebKit:
                    return "WebKit";
                default:
                    return string.Empty;
            }

        }
        public static int ConvertToInteger(OptionValue optionValue)
        {
            return (int)optionValue;
        }
        /// <summary>
        /// No range check is made: ConvertFromInteger(0) returns an unnamed OptionValue, which
        /// FormatToString maps to an empty string.
        /// </summary>
        public static OptionValue ConvertFromInteger(int optionValue)
        {
            return (OptionValue)optionValue;
        }

        /// <summary>
        /// Shortcuts for the integer codes, 1 for IE and 2 for WebKit, taken through
        /// ConvertToInteger so they follow the enum.
        /// </summary>
        public static int IEIntValue
        {
            get
            {
                return ConvertToInteger(OptionValue.IE);
            }
        }
        public static int WebKitIntValue
        {
            get
            {
                return ConvertToInteger(OptionValue.WebKit);
            }
        }


        #endregion

        #region 构造函数
        public TRDisplayViewWebBrowserFamilyUsingOption()
            : base()
        {

        }
        public TRDisplayViewWebBrowserFamilyUsingOption(OptionValue value)
        {
            this.Value = value;
        }
        public TRDisplayViewWebBrowserFamilyUsingOption(OptionValue value,string text)
        {
            this.Value = value;
            this.Text = text;
        }
        #endregion

        #region 属性
        public OptionValue Value
        {
            get;
            set;
        }
        public string Text { get; set; }
        #endregion

        #region 重载方法：重载object.Equals(object)以判断对象内容的实质相等性
        /// <summary>
        /// The hash is the integer code, consistent with Equals, which ignores Text.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)this.Value;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is TRDisplayViewWebBrowserFamilyUsingOption))
            {
                return false;
            }

            return (this.Value == (obj as TRDisplayViewWebBrowserFamilyUsingOption).Value);
        }
        /// <summary>
        /// Unlike FormatToString, this returns Text as it is, which is null when the instance was
        /// built by Make.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
        #endregion
    }
}
