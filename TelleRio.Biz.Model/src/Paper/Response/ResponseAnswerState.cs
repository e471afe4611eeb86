/*
 * Answer state for a response, stored as an enum with fixed integers 0, 1 and 2. It has helpers to
 * convert the state to and from int and to format it as display text for a language family.
 */
using TelleRio.Infrastructure.DataType;
using System.Xml.Serialization;

namespace TelleRio.Biz.Model.Paper.Response
{
    public class ResponseAnswerState
	{
        public enum StateValue
        {
            /// <summary>
            /// Integer values are what ConvertToInteger produces, so renumbering them changes
            /// stored or exchanged values.
            /// </summary>
            Empty = 0,
            Incomplete = 1,
            Completed = 2,
        }

        public static int ConvertToInteger(StateValue stateValue)
        {
            return (int)stateValue;
        }

        public static StateValue ConvertFromInteger(int stateValue)
        {
            // The cast does no range check: 5 becomes a StateValue that matches no named member,
            // and FormatToString then returns an empty string for it.
            return (StateValue)stateValue;
        }

        public static string FormatToString(StateValue stateValue, LanguageFamily languageFamily=null)
        {
            // A null language family falls back to Chinese.
            if ((languageFamily == null)) { languageFamily = LanguageFamily.Zh; }
            // Equals is used rather than reference comparison.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (stateValue)
                {
                    case StateValue.Empty:
                        return "Empty";
                    case StateValue.Incomplete:
                        return "Incomplete";
                    case StateValue.Completed:
                        return "Completed";
                    default:
                        return string.Empty;
                }
            }
            else if (languageFamily.Equals(LanguageFamily.Zh))
            {
                switch (stateValue)
                {
                    case StateValue.Empty:
                        return "未作答";
                    case StateValue.Incomplete:
                        return "未完整作答";
                    case StateValue.Completed:
                        return "已作答";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                // Any family other than English or Chinese gets the same Chinese labels as
                // Chinese.
                switch (stateValue)
                {
                    case StateValue.Empty:
                        return "未作答";
                    case StateValue.Incomplete:
                        return "未完整作答";
                    case StateValue.Completed:
                        return "已作答";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
