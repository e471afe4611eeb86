/*
 * Describes each statistic formula kind: its enum value, a display name taken from the enum's
 * Description attribute, a description text and how many attributes it needs. A lazily built
 * static map holds one shared instance per kind. Formulas obtain their name object through
 * GetSRFormulaName, so all formulas of one kind share that instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using TALVEVEX.Web.Infrastructure.EnumTools;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public class SRFormulaName
    {
        /// <summary>
        /// SRFormula.Serialize stores these numeric values in the Name element, so changing a value
        /// changes how stored formulas are read; 11 to 13 are not used.
        /// </summary>
        public enum Names
        {
            [DescriptionAttribute("题目数量")]
            TMSL = 1,
            [DescriptionAttribute("求和")]
            QH = 2,
            [DescriptionAttribute("平均值")]
            PJZ = 3,
            [DescriptionAttribute("题分加权平均值")]
            TFJQPJZ = 4,
            [DescriptionAttribute("标准差")]
            BZC = 5,
            [DescriptionAttribute("相关系数")]
            XGXS = 6,
            [DescriptionAttribute("包含特定属性的题目数量")]
            BHTDSXDTMSL = 7,
            [DescriptionAttribute("所有文本值")]
            SYWBZ = 8,
            [DescriptionAttribute("所有时间值")]
            SYSJZ = 9,
            [DescriptionAttribute("属性值范围")]
            SXZFW = 10,
            [DescriptionAttribute("多项细目表")]
            DXXMB = 14,
            
        }

        #region Public Properities

        private Names name = Names.TMSL;
        public Names Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 公式的中文名称
        /// 根据name动态生成，只读属性
        /// </summary>
        public string DispalyName
        {
            get { return EnumTool.GetDescription(name); }
        }

        private string descr = string.Empty;
        public string Descr
        {
            get { return descr; }
            set { descr = value; }
        }

        /// <summary>
        /// Defaults to 1; the map sets 0 for TMSL and 2 for XGXS.
        /// </summary>
        private int needAttrCount = 1;
        public int NeedAttrCount
        {
            get { return needAttrCount; }
            set { needAttrCount = value; }
        }

        #endregion

        #region Override
        /// <summary>
        /// Gives the same text as DispalyName.
        /// </summary>
        public override string ToString()
        {
            return EnumTool.GetDescription(Name);
        }
        #endregion

        #region Static Method
        private static Dictionary<Names, SRFormulaName> formulaNames;
        private static readonly object mapLock = new object();

        /// <summary>
        /// Builds the shared map lazily on first use. The check and the fill run under a lock,
        /// so only one thread builds the map.
        /// </summary>
        private static Dictionary<Names, SRFormulaName> GetMap()
        {
            // Both the null check and the fill are inside the lock, so a caller never sees a
            // half-filled map; later calls still take the lock but skip the fill.
            lock (mapLock)
            if (formulaNames == null)
            {
                formulaNames = new Dictionary<Names, SRFormulaName>();
                formulaNames.Add(Names.TMSL, new SRFormulaName(Names.TMSL, EnumTool.GetDescription(Names.TMSL), 0));
                formulaNames.Add(Names.QH, new SRFormulaName(Names.QH, EnumTool.GetDescription(Names.QH)));
                formulaNames.Add(Names.PJZ, new SRFormulaName(Names.PJZ, EnumTool.GetDescription(Names.PJZ)));
                formulaNames.Add(Names.BZC, new SRFormulaName(Names.BZC, EnumTool.GetDescription(Names.BZC)));
                formulaNames.Add(Names.XGXS, new SRFormulaName(Names.XGXS, EnumTool.GetDescription(Names.XGXS), 2));
                formulaNames.Add(Names.BHTDSXDTMSL, new SRFormulaName(Names.BHTDSXDTMSL, EnumTool.GetDescription(Names.BHTDSXDTMSL)));
                formulaNames.Add(Names.SYSJZ, new SRFormulaName(Names.SYSJZ, EnumTool.GetDescription(Names.SYSJZ)));
                formulaNames.Add(Names.SYWBZ, new SRFormulaName(Names.SYWBZ, EnumTool.GetDescription(Names.SYWBZ)));
                // TFJQPJZ is the one entry whose Descr is a formula text rather than its enum
                // description.
                formulaNames.Add(Names.TFJQPJZ, new SRFormulaName(Names.TFJQPJZ, "E(<分数>*<选定属性值>)/<题目数量>"));
                formulaNames.Add(Names.SXZFW, new SRFormulaName(Names.SXZFW, EnumTool.GetDescription(Names.SXZFW)));
                formulaNames.Add(Names.DXXMB, new SRFormulaName(Names.DXXMB, EnumTool.GetDescription(Names.DXXMB)));
            }
            return formulaNames;
        }

        /// <summary>
        /// 根据公式名称枚举获取公式名称对象
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static SRFormulaName GetSRFormulaName(Names name)
        {
            // Every Names value has a map entry, so null comes back only for a number outside the
            // enum, such as a cast 12.
            if (GetMap().ContainsKey(name))
            {
                return GetMap()[name];
            }
            return null;
        }

        public static List<SRFormulaName> GetSRFormulaNames()
        {
            ICollection<SRFormulaName> list = GetMap().Values;
            // Returns a new list, so callers can change it without touching the map, though its
            // items are the shared instances.
            return list.ToList<SRFormulaName>();
        }


        /// <summary>
        /// 获取可配置的公式
        /// </summary>
        /// <returns></returns>
        public static List<SRFormulaName> GetSRFormulaNamesBySingleValue()
        {
            // A fixed subset of six kinds in this order; indexing the map directly cannot miss
            // because GetMap adds each of these keys.
            return new List<SRFormulaName>{
                    GetMap()[Names.TMSL],
                    GetMap()[Names.QH],
                    GetMap()[Names.PJZ],
                    GetMap()[Names.BZC],
                    GetMap()[Names.XGXS],
                    GetMap()[Names.TFJQPJZ],
            };
        }

        #endregion

        #region  Constructor
        public SRFormulaName(Names name)
            : this(name, string.Empty)
        {
        }

        public SRFormulaName(Names name, string descr)
            : this(name, descr, 1)
        {
        }

        /// <summary>
        /// The shorter constructors pass an empty description and a count of 1.
        /// </summary>
        public SRFormulaName(Names name, string descr, int needAttrCount)
        {
            this.Name = name;
            this.Descr = descr;
            this.NeedAttrCount = needAttrCount;
        }
        #endregion
    }
}
