/*
 * Maps each interaction-family code to an ordered list of application-family codes and resolves
 * them to the families actually used. A single eagerly created instance is filled by its private
 * constructor. GetEAFsByEIFCodes walks the requested codes and picks, for each one, the first
 * listed code that is registered in ExternalAPPFamily._Registry and in Using state. It returns the
 * chosen families without repeats, in the order they were first chosen.
 */
using System.Collections.Generic;
using TelleRio.Biz.DataField;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互族 → 外部交互应用族（按优先级）的登记表
    /// </summary>
    public class ExternalInteractionAPPFamilyRegistry
    {
        private static readonly ExternalInteractionAPPFamilyRegistry instance = new ExternalInteractionAPPFamilyRegistry();

        public static ExternalInteractionAPPFamilyRegistry GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 取各外部交互族最终使用的应用族（优先级中第一个已登记且使用中的），重复的只取一次
        /// </summary>
        public static List<ExternalAPPFamily> GetEAFsByEIFCodes(IEnumerable<string> eifCodes)
        {
            List<ExternalAPPFamily> result = new List<ExternalAPPFamily>();
            foreach (string eifCode in eifCodes)
            {
                // An unknown or null code is skipped and adds nothing to the result.
                Entry entry = GetInstance().GetEntryByEIFCode(eifCode);
                if (entry == null)
                {
                    continue;
                }
                foreach (string eafCode in entry.ExternalAPPFamilyCodes)
                {
                    ExternalAPPFamily eaf = ExternalAPPFamily._Registry.GetFamilyByCode(eafCode);
                    // Codes are tried in priority order. For "111211", which lists 11121101 then
                    // 51111101, the second is used only if 11121101 is missing from the registry
                    // or not in Using state.
                    if (eaf != null && eaf.UsingState == UsingState.UsingStateValue.Using)
                    {
                        // Contains compares references, which works because each family object
                        // comes from the one registry. "100111", "100112" and "100113" all resolve
                        // to 10011101, which is added once.
                        if (!result.Contains(eaf))
                        {
                            result.Add(eaf);
                        }
                        // The loop stops at the first usable family even when that family was
                        // already added, so lower-priority families are never added for this code.
                        break;
                    }
                }
            }
            return result;
        }

        private readonly Dictionary<string, Entry> entrys = new Dictionary<string, Entry>();

        private ExternalInteractionAPPFamilyRegistry()
        {
            Regist("100111", "10011101");
            Regist("100112", "10011101");
            Regist("100113", "10011101");
            Regist("111211", "11121101", "51111101");
            Regist("111212", "11121201", "51111201");
            Regist("111213", "11121301", "51111301");
            Regist("111214", "11121401");
            Regist("111215", "11121501");
            Regist("111311", "11131101");
            Regist("111312", "11131201");
            Regist("111313", "11131301");
            Regist("111411", "11141101");
            Regist("111412", "11141201");
            Regist("121111", "12111101");
            Regist("131211", "13121101");
            Regist("141111", "14111101");
            Regist("511111", "51111101", "11121101");
            Regist("511112", "51111201", "11121201");
            Regist("511113", "51111301", "11121301");
        }

        /// <summary>
        /// 登记（或替换）外部交互族的应用族优先级
        /// </summary>
        public void Regist(string eifCode, params string[] eafCodes)
        {
            // Assigning through the indexer replaces any existing entry instead of throwing,
            // unlike ExternalAPPFamilyRegistry.Regist.
            this.entrys[eifCode] = new Entry(eafCodes);
        }

        /// <summary>
        /// 未登记的外部交互族（或代码为 null）时为 null
        /// </summary>
        public Entry GetEntryByEIFCode(string eifCode)
        {
            Entry entry;
            // The null test comes first because Dictionary.TryGetValue throws on a null key.
            return eifCode != null && this.entrys.TryGetValue(eifCode, out entry) ? entry : null;
        }

        public class Entry
        {
            /// <summary>
            /// 应用族代码，按优先级
            /// </summary>
            public List<string> ExternalAPPFamilyCodes { get; private set; }

            public Entry(IEnumerable<string> eafCodes)
            {
                // Copies the codes, so the entry keeps its priority order even if the caller's
                // array changes.
                this.ExternalAPPFamilyCodes = new List<string>(eafCodes);
            }
        }
    }
}
