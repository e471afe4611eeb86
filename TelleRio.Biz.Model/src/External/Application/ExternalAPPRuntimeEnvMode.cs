/*
 * Wraps a two-value runtime environment mode in a class that can also carry its own display text.
 * Equals and GetHashCode look only at Value, so two instances with different Text still compare
 * equal. ToString prefers Text and otherwise falls back to FormatToString with the default
 * language. The static helpers convert between the enum and int and produce Chinese or English
 * labels without needing an instance.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部应用程序的运行环境模式
    /// </summary>
    public class ExternalAPPRuntimeEnvMode
    {
        public enum ModeValue
        {
            /// <summary>
            /// 实环境
            /// </summary>
            AM = 1,

            /// <summary>
            /// 虚环境
            /// </summary>
            VM = 2,
        }

        /// <summary>
        /// Only Value is set, so Text stays null and ToString returns the label of Value for
        /// instances built here.
        /// </summary>
        public static ExternalAPPRuntimeEnvMode Make(ModeValue modeValue)
        {
            return new ExternalAPPRuntimeEnvMode(modeValue);
        }

        /// <summary>
        /// A null language family defaults to Zh, and every family other than En gets the Chinese
        /// labels; a value that is neither AM nor VM gives an empty string in both branches.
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
                    case ModeValue.AM:
                        return "AM";
                    case ModeValue.VM:
                        return "VM";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (modeValue)
                {
                    case ModeValue.AM:
                        return "真实环境";
                    case ModeValue.VM:
                        return "虚拟环境";
                    default:
                        return string.Empty;
                }
            }
        }

        public static int ConvertToInteger(ModeValue modeValue)
        {
            return (int)modeValue;
        }

        public static ModeValue ConvertFromInteger(int modeValue)
        {
            // The cast does no range check, so ConvertFromInteger(3) returns a ModeValue of 3,
            // which FormatToString then turns into an empty string.
            return (ModeValue)modeValue;
        }

        private ModeValue innerValue;
        private string innerText;

        /// <summary>
        /// Value stays at 0 here, which is not a defined member, so ToString returns an empty
        /// string until Value or Text is set.
        /// </summary>
        public ExternalAPPRuntimeEnvMode() { }
        public ExternalAPPRuntimeEnvMode(ModeValue value)
        {
            this.Value = value;
        }
        public ExternalAPPRuntimeEnvMode(ModeValue value, string text)
        {
            this.Value = value;
            this.Text = text;
        }
        public ModeValue Value
        {
            get
            {
                return this.innerValue;
            }
            set
            {
                this.innerValue = value;
            }
        }

        public string Text
        {
            get
            {
                return this.innerText;
            }
            set
            {
                this.innerText = value;
            }
        }

        public override int GetHashCode()
        {
            // The hash is the enum's integer, for example 1 for AM, which stays consistent with
            // Equals because both use only Value.
            return (int)this.Value;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (!(obj is ExternalAPPRuntimeEnvMode))
            {
                return false;
            }
            else
            {
                return this.Value == ((ExternalAPPRuntimeEnvMode)obj).Value;
            }
        }

        public override string ToString()
        {
            // Only null falls through to the label: a Text of "" is returned as is, so it hides
            // the label.
            return this.Text ?? FormatToString(this.Value);
        }
    }
}
