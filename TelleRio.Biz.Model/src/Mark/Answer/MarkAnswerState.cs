/*
 * Defines whether an answer was given and converts that state to and from its stored integer and
 * to display text. The integer conversions are plain casts. FormatToString picks English labels
 * only for En and Chinese labels for everything else.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Answer
{
    public class MarkAnswerState
    {
        public enum StateValue
        {
            /// <summary>
            /// Implicit numbering makes UnAnswerd 0 and Answerd 1; each alias shares one of those
            /// values, so ConvertToInteger(StateValue.Normal) gives 1 and an alias lands in the
            /// same switch case as its base name.
            /// </summary>
            UnAnswerd,
            Answerd,

            // Names the marking service variants use for the same two stored values.
            NoAnswer = UnAnswerd, EMPTY = UnAnswerd, None = UnAnswerd,
            Normal = Answerd, ANSWER = Answerd, SingleAnswer = Answerd,
        }


        public static  int ConvertToInteger( StateValue stateValue )
        {
            return (int)stateValue ;
        }

        public static  StateValue ConvertFromInteger( int stateValue )
        {
            // No range check is made: 5 yields a value outside both states, which FormatToString
            // turns into an empty string.
            return (StateValue)stateValue;
        }


        public static string FormatToString(StateValue stateValue, LanguageFamily languageFamily = null)
        {
            // A missing language falls back to Zh, so the Chinese labels are the default.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (stateValue)
                {
                    case StateValue.UnAnswerd:
                        return "UnAnswerd";
                    case StateValue.Answerd:
                        return "Answerd";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (stateValue)
                {
                    case StateValue.UnAnswerd:
                        return "未作答";
                    case StateValue.Answerd:
                        return "已作答";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
