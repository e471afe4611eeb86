/*
 * A statistic rule pairs a formula, computed over a set of items, with a value range that the
 * result must fall in. Evaluate passes the items to the formula and asks the range whether the
 * value lies inside it. Rules round-trip through a small XML form: Serialize writes a StatRule
 * element with nested Formula and ValueRange elements, and Deserialize reads it back through the
 * formula and value-range factories. After loading, the range's ValueRangeCompute is pointed at
 * the loaded formula. ResultDisplayText and IsPassed are plain settable slots that this class
 * never assigns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using TelleRio.Biz.Model.Item;
using System;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    /* 举例：
   * 统计规则：公式“求（{}知识点({2.1.1)}里的题目的数目）”，值域“50%到90%”
   */
    /// <summary>
    /// 统计规则
    /// </summary>
    public class StatisRule : IStatisRuleSerialization
    {
        private string sid;
        private string name;
        private string descr;
        //统计公式
        private ISRFormula formula;
        //值域限制
        private ISRValueRange valueRange;
        private string resultDisplayText;
        private bool isPassed;

        /// <summary>
        /// 类基础属性初始化
        /// </summary>
        private void InitClass()
        {
            // Gives every new rule a fresh SID built from a new GUID. Deserialize later overwrites
            // it with the stored SID.
            this.sid = Infrastructure.DataType.Identifier.Format(Guid.NewGuid());
        }

        #region property
        /// <summary>
        /// 获取设置统计规则SID号
        /// </summary>
        public string SID
        {
            get
            {
                return this.sid;
            }
            set
            {
                this.sid = value;
            }
        }

        /// <summary>
        /// 获取或设置规则名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// 获取或设置描述
        /// </summary>
        public string Descr
        {
            get
            {
                return this.descr;
            }
            set
            {
                this.descr = value;
            }
        }

        /// <summary>
        /// 获取或设置统计公式
        /// </summary>
        public ISRFormula Formula
        {
            get
            {
                return this.formula;
            }
            set
            {
                this.formula = value;
            }
        }

        /// <summary>
        /// 获取或设置值范围
        /// </summary>
        public ISRValueRange ValueRange
        {
            get
            {
                return this.valueRange;
            }
            set
            {
                this.valueRange = value;
            }
        }

        /// <summary>
        /// 进行统计规则判定
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool Evaluate(IEnumerable<Item.Item> items)
        {
            // Both Formula and ValueRange must be set, or a NullReferenceException is thrown.
            // Deserialize assigns ValueRange only when the stored element has text, so a rule
            // loaded from an empty range keeps whatever range it had before.
            return ValueRange.InRange(Formula.GetValue(items));
        }

        //***runtime property

        /// <summary>
        /// 获取统计公式显示文本
        /// </summary>
        public string FormulaDisplayText
        {
            // Throws NullReferenceException while Formula is null; ValueRangeDisplayText behaves
            // the same way for ValueRange.
            get { return Formula.DisplayText; }
        }

        /// <summary>
        /// 获取值范围显示文本
        /// </summary>
        public string ValueRangeDisplayText
        {
            get { return ValueRange.DisplayText; }
        }

        /// <summary>
        /// 结果显示
        /// </summary>
        public string ResultDisplayText
        {
            get { return this.resultDisplayText; }
            set { this.resultDisplayText = value; }
        }

        /// <summary>
        /// 是否通过
        /// </summary>
        public bool IsPassed
        {
            get { return isPassed; }
            set { isPassed = value; }
        }
        //***/runtime property
        #endregion

        #region IStatisRuleSerialization member
        /// <summary>
        /// 序列化当前统计规则
        /// </summary>
        /// <returns>返回序列化后的字符串</returns>
        public string Serialize()
        {
            StringBuilder sb = new StringBuilder(256);
            // SID is written as is, while Name and Descr go through SecurityElement.Escape so that
            // quotes and angle brackets are safe inside the single-quoted attributes. A null Name
            // or Descr becomes an empty attribute.
            sb.AppendLine(string.Format(
                "<StatRule sid='{0}' name='{1}' descr='{2}'>",
                this.SID, System.Security.SecurityElement.Escape(this.Name),
                System.Security.SecurityElement.Escape(this.Descr)));
            // Formula is required here. A null ValueRange is written as an empty element instead,
            // and that empty content is what Deserialize checks before skipping the range.
            sb.AppendLine(string.Format("<Formula>{0}</Formula>", Formula.Serialize()));
            sb.AppendLine(string.Format("<ValueRange>{0}</ValueRange>",
                this.ValueRange == null ? string.Empty : this.ValueRange.Serialize()));
            sb.AppendLine("</StatRule>");
            return sb.ToString();
        }

        /// <summary>
        /// 将序列化的统计规则转换成统计规则
        /// </summary>
        /// <param name="content">统计规则序列化的字符串内容</param>
        public void Deserialize(string content)
        {
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the XML loads.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(content);
            // The root element must be StatRule. The sid, name and descr attributes and the
            // Formula and ValueRange children are all required; if any is missing, a
            // NullReferenceException is thrown.
            XmlNode xnode = xdoc.SelectSingleNode("StatRule");
            this.SID = xnode.Attributes["sid"].InnerText;
            this.Name = xnode.Attributes["name"].InnerText;
            this.Descr = xnode.Attributes["descr"].InnerText;
            // Passes the whole Formula element, tags included, to the factory, not just its inner
            // content.
            string formula = xnode.SelectSingleNode("Formula").OuterXml;
            this.Formula = SRFormulaFactory.Instance().GetFormula(formula);
            string valueRange = xnode.SelectSingleNode("ValueRange").OuterXml;
            // Builds a range only when the ValueRange element has text. It then links that range
            // to the formula just loaded, so the range and the rule share one formula object.
            if (!String.IsNullOrEmpty(xnode.SelectSingleNode("ValueRange").InnerText)) {
                this.ValueRange = SRValueRangeFactory.Instance().GetValueRange(valueRange);
                this.ValueRange.ValueRangeCompute = this.Formula;
            }
        }
        #endregion

        #region constructure
        /// <summary>
        /// 默认构造函数，实例化一个统计规则
        /// </summary>
        public StatisRule()
        {
            InitClass();
        }

        /// <summary>
        /// 构造函数，实例化统计规则
        /// </summary>
        /// <param name="formula">统计公式</param>
        /// <param name="valueRange">值范围</param>
        public StatisRule(ISRFormula formula, ISRValueRange valueRange)
            : this()
        {
            // Sets the fields after the chained default constructor has generated a SID. A null
            // formula is accepted here and fails only later, in Evaluate, Serialize or
            // FormulaDisplayText.
            this.formula = formula;
            this.valueRange = valueRange;
        }

        /// <summary>
        /// 构造函数，实例化统计规则
        /// </summary>
        /// <param name="name">规则名称</param>
        /// <param name="formula">统计公式</param>
        /// <param name="valueRange">值范围</param>
        public StatisRule(string name,ISRFormula formula,ISRValueRange valueRange)
            :this(formula,valueRange)
        {
            // Sets Name after the other two constructors have run, so this rule has a new SID, the
            // given formula and range, and this name.
            this.Name = name;
        } 
        #endregion
    }
}
