/*
 * Wraps an abend handling mode (Contine or Restart) with an optional display text, and adds static
 * helpers that convert the mode to and from integers and to labels. Make and the value-only
 * constructor leave Text null, so ToString falls back to FormatToString. GetModes fills Text
 * through a supplied formatter instead. Equality and hashing depend on Value alone, so two
 * instances with different Text compare equal.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    public class TRAbendHandlingMode
    {
        #region 辅助方法                   
        /// <summary>
        /// The numbers 0 and 1 are what ConvertToInteger returns and ConvertFromInteger accepts, so
        /// renumbering changes the integers those conversions produce and expect.
        /// </summary>
        public enum ModeValue
        {
            Contine = 0,
            Restart = 1
        }
        public static TRAbendHandlingMode Make(ModeValue modeValue)
        {
            return new TRAbendHandlingMode(modeValue);
        }
        /// <summary>
        /// A null language is treated as Zh, and only En selects the English names; every other
        /// language gets the non-English labels. A value outside the enum, such as
        /// ConvertFromInteger(7), yields an empty string in either branch.
        /// </summary>
        public static string FormatToString(ModeValue modeValue, LanguageFamily languageFamily = null)
        {
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (modeValue)
                {
                    case ModeValue.Contine:
                        return "Contine";
                    case ModeValue.Restart:
                        return "Restart";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (modeValue)
                {
                    case ModeValue.Contine:
                        return "继续当前";
                    case ModeValue.Restart:
                        return "重新开始";
                    default:
                        return string.Empty;
                }
            }
        }
        public static int ConvertToInteger(ModeValue modeValue)
        {
            return (int)modeValue;
        }
        /// <summary>
        /// The cast does not validate: ConvertFromInteger(2) returns an undefined ModeValue rather
        /// than throwing.
        /// </summary>
        public static ModeValue ConvertFromInteger(int modeValue)
        {
            return (ModeValue)modeValue;
        }
        /// <summary>
        /// Builds one entry per mode, Contine first and then Restart, each carrying the formatter's
        /// text; formatter must not be null because it is dereferenced.
        /// </summary>
        public static List<TRAbendHandlingMode> GetModes(ITestingRunAbendHandlingModeValueTextFormatter formatter)
        {
            return new List<TRAbendHandlingMode> { 
                new TRAbendHandlingMode(ModeValue.Contine,formatter.FormatToString(ModeValue.Contine)),
                new TRAbendHandlingMode(ModeValue.Restart,formatter.FormatToString(ModeValue.Restart))
            };
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves Value at its default 0, which is Contine, and Text null.
        /// </summary>
        public TRAbendHandlingMode()
            : base()
        {

        }
        public TRAbendHandlingMode(ModeValue value)
        {
            this.Value = value;
        }
        public TRAbendHandlingMode(ModeValue value,string text)
        {
            this.Value = value;
            this.Text = text;
        }
        #endregion

        #region 属性
        public ModeValue Value
        {
            get;
            set;
        }
        public string Text { get; set; }
        #endregion

        #region 重载方法：重载object.Equals(object)以判断对象内容的实质相等性
        /// <summary>
        /// Hashes on Value only, matching Equals, so Contine hashes to 0 and Restart to 1 whatever
        /// Text holds.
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
            // The is check also accepts derived types, and Text is never compared.
            if (!(obj is TRAbendHandlingMode))
            {
                return false;
            }

            return (this.Value == (obj as TRAbendHandlingMode).Value);
        }
        /// <summary>
        /// The name of Value when built without text, as by Make.
        /// </summary>
        public override string ToString()
        {
            return this.Text ?? FormatToString(this.Value);
        }
        #endregion
    }
}
