/*
 * Keeps the registry of interaction families, each a code and a name, filled once by the static
 * constructor. Callers read it through the collection indexer, which returns null for an unknown
 * or null code instead of throwing. Regist uses Dictionary.Add, so a repeated code throws. Inside
 * the static constructor, that throw fails initialization of the type. These codes are the same
 * keys ExternalInteractionAPPFamilyRegistry maps to application families, which is how an
 * interaction family reaches the application that serves it.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.External.Interaction
{
    /// <summary>
    /// 外部交互族（按交互的应用类别划分，代码见 ExternalInteractionAPPParameters）
    /// </summary>
    public class ExternalInteractionFamily
    {
        /// <summary>
        /// 已登记的外部交互族
        /// </summary>
        public static readonly ExternalInteractionFamilyCollection _Registry = new ExternalInteractionFamilyCollection();

        /// <summary>
        /// The _Registry field initializer runs before this body. Codes "010001" and "010002" are
        /// registered here but have no entry in ExternalInteractionAPPFamilyRegistry, so they
        /// resolve to no application family.
        /// </summary>
        static ExternalInteractionFamily()
        {
            _Registry.Regist(new ExternalInteractionFamily("010001", "TALVEVEX.SurfInternet"));
            _Registry.Regist(new ExternalInteractionFamily("010002", "TALVEVEX.BasicOperation"));
            _Registry.Regist(new ExternalInteractionFamily("100111", "COMWEB.Html"));
            _Registry.Regist(new ExternalInteractionFamily("100112", "COMWEB.Css"));
            _Registry.Regist(new ExternalInteractionFamily("100113", "COMWEB.Js"));
            _Registry.Regist(new ExternalInteractionFamily("111211", "MSOffice.Word"));
            _Registry.Regist(new ExternalInteractionFamily("111212", "MSOffice.Excel"));
            _Registry.Regist(new ExternalInteractionFamily("111213", "MSOffice.PPT"));
            _Registry.Regist(new ExternalInteractionFamily("111214", "MSOffice.Access"));
            _Registry.Regist(new ExternalInteractionFamily("111215", "MSOffice.Outlook"));
            _Registry.Regist(new ExternalInteractionFamily("111311", "MSVS.VB"));
            _Registry.Regist(new ExternalInteractionFamily("111312", "MSVS.VC"));
            _Registry.Regist(new ExternalInteractionFamily("111313", "MSVS.VF"));
            _Registry.Regist(new ExternalInteractionFamily("111411", "SYS.Explorer"));
            _Registry.Regist(new ExternalInteractionFamily("111412", "SYS.Browser"));
            _Registry.Regist(new ExternalInteractionFamily("121111", "ADB.Photoshop"));
            _Registry.Regist(new ExternalInteractionFamily("131211", "ORA.MySQL"));
            _Registry.Regist(new ExternalInteractionFamily("141111", "SUNNBP.Java"));
            _Registry.Regist(new ExternalInteractionFamily("511111", "WPSOffice.Word"));
            _Registry.Regist(new ExternalInteractionFamily("511112", "WPSOffice.Excel"));
            _Registry.Regist(new ExternalInteractionFamily("511113", "WPSOffice.PPT"));
        }

        public string Code { get; set; }

        public string Name { get; set; }

        public ExternalInteractionFamily(string code, string name)
        {
            this.Code = code;
            this.Name = name;
        }

        public class ExternalInteractionFamilyCollection
        {
            /// <summary>
            /// Keyed with the default string comparer, so lookups are ordinal and case-sensitive.
            /// </summary>
            private readonly Dictionary<string, ExternalInteractionFamily> code_family_map = new Dictionary<string, ExternalInteractionFamily>();

            /// <summary>
            /// 按代码取交互族，未登记（或代码为 null）时为 null
            /// </summary>
            public ExternalInteractionFamily this[string code]
            {
                get
                {
                    ExternalInteractionFamily family;
                    // Null is checked first because TryGetValue throws on a null key.
                    return code != null && this.code_family_map.TryGetValue(code, out family) ? family : null;
                }
            }

            public void Regist(ExternalInteractionFamily family)
            {
                // Dictionary.Add throws ArgumentException for a code already present and
                // ArgumentNullException for a null code.
                this.code_family_map.Add(family.Code, family);
            }
        }
    }
}
