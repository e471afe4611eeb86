/*
 * Base for the paper statistic formulas. It holds the attributes a formula computes over, its name
 * entry from SRFormulaName, the level it applies at (whole items or sub-items) and the paper
 * sections it covers, and it turns these into display text and a tag-based string for storage.
 * Subclasses supply GetValue, which reduces a set of items to one value, and InRange, which tests
 * that value against bounds. Every constructor chain ends in the parameterless one, so
 * IsApplyPaper starts true, and the name-taking constructors look the name up in SRFormulaName's
 * shared map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Paper.Rule;
using TALVEVEX.Web.Infrastructure.EnumTools;

namespace TelleRio.Biz.Model.Paper.Rule
{
    /// <summary>
    /// 公式父类
    /// </summary>
    public abstract class SRFormula : ISRFormula, IStatisRuleSerialization, ISRValueRangeCompute
    {
        #region Member
        /// <summary>
        /// 应用于整张试卷
        /// </summary>
        public const int VALUE_APPLYSEQ_ALL = 0;

        /// <summary>
        /// 应用于题目
        /// </summary>
        protected SRFormulaApplyRange applyRange = SRFormulaApplyRange.Item;

        /// <summary>
        /// 公式名称
        /// </summary>
        protected SRFormulaName formulaName;

        /// <summary>
        /// 计算属性集合
        /// </summary>
        protected IEnumerable<SRAttrInfo> computeAttrs;

        #endregion

        #region Public Property

        /// <summary>
        /// Constructors set this to the instance held in SRFormulaName's shared map, so changing
        /// its Descr or NeedAttrCount affects every formula of that name.
        /// </summary>
        public SRFormulaName FormulaName
        {
            get { return formulaName; }
            set { formulaName = value; }
        }

        public SRFormulaApplyRange ApplyRange
        {
            get { return applyRange; }
            set { applyRange = value; }
        }
        //采用枚举的Description标记时，在前台enumCheckBox显示有效果，而代码取文本得到的是枚举的字符串
        public string ApplyRangeDisplayText
        {
            get { return EnumTool.GetDescription(ApplyRange); }
        }

        /// <summary>
        /// This is never initialised here. Serialize writes an empty value when it is null.
        /// </summary>
        private List<int> applySectionSeq;
        /// <summary>
        /// 质量分析范围
        /// 例如: 1:表示第一卷 2:表示第二卷
        /// </summary>
        public List<int> ApplySectionSeq
        {
            get { return applySectionSeq; }
            set { applySectionSeq = value; }
        }

        /// <summary>
        /// 是否应用于整张试卷
        /// </summary>
        public bool IsApplyPaper { get; set; }

        public IEnumerable<SRAttrInfo> ComputeAttrs
        {
            get { return computeAttrs; }
            set { computeAttrs = value; }
        }

        /// <summary>
        /// 属性集合的文本
        /// 用于展示
        /// </summary>
        public string ComputeAttrsText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Joins attribute names with commas and no trailing separator; attributes named A
                // and B give "A,B".
                foreach (SRAttrInfo sainfo in computeAttrs)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(sainfo.AttrName);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 属性集合的值
        /// 用于持久化存储
        /// </summary>
        public string ComputeAttrsValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Same join as ComputeAttrsText but over AttrId, so attributes with ids 3 and 7
                // give "3,7" for storage.
                foreach (SRAttrInfo sainfo in computeAttrs)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(sainfo.AttrId);
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 属性集集合
        /// 属性集合的Set,用引号标注。
        /// 存储字段：Attr_Set
        /// </summary>
        protected string computeAttrsSet = string.Empty;
        /// <summary>
        /// Starts as an empty string, so Serialize writes an empty ComputeAttrsSet element when it
        /// was never set.
        /// </summary>
        public string ComputeAttrsSet
        {
            get { return computeAttrsSet; }
            set { computeAttrsSet = value; }
        }

        #endregion
        #region ISRFormula 成员
        /// <summary>
        /// 展示用文本
        /// </summary>
        public virtual string DisplayText
        {
            get
            {
                // Uses only the first attribute, so ComputeAttrs must hold at least one.
                return string.Format("属性<{0}>的{1}",
                    ComputeAttrs.ElementAt(0).AttrName, FormulaName.DispalyName);
            }
        }
        #endregion      
        
        public virtual string GetApplySeqDisplayText()
        {
            // When IsApplyPaper is true the section list is not shown; otherwise sections [1, 2]
            // display as "1,2".
            return IsApplyPaper ? "试卷" : string.Join(",", ApplySectionSeq);
        }
        #region ISRFormula 成员
        /// <summary>
        /// 将公式序列化
        /// 格式:<ComputeAttr><Id></Id><Name></Name></ComputeAttr>
        ///      <Name></Name>
        ///      <ComputeAttrs></ComputeAttrs>
        ///      <ApplyRange></ApplyRange>
        /// </summary>
        public virtual string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            // Null entries are skipped, so they leave no ComputeAttr element in the output.
            foreach (SRAttrInfo attr in ComputeAttrs)
            {
                if (attr != null)
                {
                    sb.Append(string.Format("<ComputeAttr><Id>{0}</Id><Name>{1}</Name></ComputeAttr>",
                        attr.AttrId, EscapeText(attr.AttrName)));
                }
            }
            // Text values have '&', '<' and '>' escaped so the result stays well-formed markup.
            string formatStr = "<Name>{0}</Name><ComputeAttrs>{1}</ComputeAttrs><ApplyRange>{2}</ApplyRange>"
                             + "<ApplySeq>{3}</ApplySeq><IsApplyPaper>{4}</IsApplyPaper><ComputeAttrsSet>{5}</ComputeAttrsSet>";

            // The ComputeAttr elements are nested inside ComputeAttrs. Enums are written as their
            // numbers and IsApplyPaper as True or False, so a sum formula writes <Name>2</Name>. A
            // null section list becomes an empty ApplySeq element instead of failing the join.
            return string.Format(formatStr,
                             (int)FormulaName.Name, sb.ToString(), (int)ApplyRange,
                             string.Join(",", ApplySectionSeq ?? new List<int>()),
                             IsApplyPaper, EscapeText(ComputeAttrsSet));
        }

        /// <summary>
        /// Replaces '&amp;' first so the '&amp;' in the entities added for '&lt;' and '&gt;' is not
        /// escaped again; "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c". Null stays null, which
        /// string.Format writes as empty.
        /// </summary>
        private static string EscapeText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        public virtual void Deserialize(string content)
        {
        }

        #endregion

        public abstract ISRFormulaValue GetValue(IEnumerable<TelleRio.Biz.Model.Item.Item> items);

        public abstract bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters);

        public event FormulaComputedHandler EventFormulaComputed;
        /// <summary>
        /// Raises EventFormulaComputed only when a handler is attached, passing sender and args
        /// through unchanged.
        /// </summary>
        protected void OnEventFormulaComputed(object sender, FormulaComputedEventArgs args)
        {
            if (EventFormulaComputed != null)
                EventFormulaComputed(sender, args);
        }

        #region Constructor
        /// <summary>
        /// 被继承构造函数
        /// </summary>
        protected SRFormula()
        {
            // Every other constructor chains here, so new formulas apply to the whole paper until
            // IsApplyPaper is cleared.
            IsApplyPaper = true;
        }

        /// <summary>
        /// 通过公式类型构造
        /// </summary>
        /// <param name="name">公式类型</param>
        protected SRFormula(SRFormulaName.Names name)
            : this()
        {
            this.FormulaName = SRFormulaName.GetSRFormulaName(name);
        }

        /// <summary>
        /// 通过计算属性构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        protected SRFormula(SRAttrInfo computeAttr)
            : this(new SRAttrInfo[] { computeAttr })
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="computeAttrs">属性名称集合</param>
        protected SRFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : this()
        {
            // Stores the sequence as given. The single-attribute constructors wrap their argument
            // in a one-element array, which holds null if null was passed.
            this.ComputeAttrs = computeAttrs;
        }

        /// <summary>
        /// 通过属性和公式类型构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        /// <param name="name">公式类型</param>
        protected SRFormula(SRAttrInfo computeAttr, SRFormulaName.Names name)
            : this(new SRAttrInfo[] { computeAttr }, name)
        {
        }

        /// <summary>
        /// 通过属性和公式类型构造
        /// </summary>
        /// <param name="computeAttrs">属性名称集合</param>
        /// <param name="name">公式类型</param>
        protected SRFormula(IEnumerable<SRAttrInfo> computeAttrs, SRFormulaName.Names name)
            : this(computeAttrs)
        {
            this.FormulaName = SRFormulaName.GetSRFormulaName(name);
        }

        /// <summary>
        /// 通过属性,公式类型和应用范围构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        /// <param name="name">公式类型</param>
        /// <param name="applyRange">应用范围</param>
        protected SRFormula(SRAttrInfo computeAttr, SRFormulaName.Names name, SRFormulaApplyRange applyRange)
            : this(new SRAttrInfo[] { computeAttr }, name, applyRange)
        {
        }

        /// <summary>
        /// 通过属性,公式类型和应用范围构造
        /// </summary>
        /// <param name="computeAttrs">属性名称集合</param>
        /// <param name="name">公式类型</param>
        /// <param name="applyRange">应用范围</param>
        protected SRFormula(IEnumerable<SRAttrInfo> computeAttrs, SRFormulaName.Names name, SRFormulaApplyRange applyRange)
            : this(computeAttrs, name)
        {
            // Assigned last, after the whole chain has run, so it replaces the Item default from
            // the field initializer.
            this.ApplyRange = applyRange;
        }
        #endregion

        protected IAttribute GetAttrByName(AttributeList itemAttributes, SRAttrInfo attrName)
        {
            // Returns the attribute whose Name equals attrName.AttrName, or null when the list has
            // none by that name; Single throws if two attributes share the name.
            if (itemAttributes.AllNames.Contains(attrName.AttrName))
            {
                return (itemAttributes.Single(s => s.Name.Equals(attrName.AttrName)));
            }
            else
                return null;
        }
    }
}
