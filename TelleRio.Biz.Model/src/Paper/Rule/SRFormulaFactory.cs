/*
 * Turns a formula name, or XML in the form SRFormula.Serialize writes, into a formula object, and
 * every caller shares one factory from Instance. The XML overload first checks for a nested
 * SRDxxmbFormula and hands that node to the formula's own Deserialize. Otherwise it reads the
 * integer Name, gets a fresh instance from the enum overload, and then fills in the compute
 * attributes, apply range, section sequence and the optional flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TelleRio.Biz.Model.Paper.Rule
{
    /// <summary>
    /// 统计公式工厂：由公式名称或 SRFormula.Serialize 写出的内容构造公式。
    /// </summary>
    public class SRFormulaFactory
    {
        /// <summary>
        /// Stays null until the first Instance call creates it.
        /// </summary>
        private static SRFormulaFactory formulaFactory = null;

        protected SRFormulaFactory()
        {
        }

        /// <summary>
        /// The constructor is protected, so outside code reaches the factory only through this
        /// method or a subclass.
        /// </summary>
        public static SRFormulaFactory Instance()
        {
            if (formulaFactory == null)
            {
                formulaFactory = new SRFormulaFactory();
            }
            return formulaFactory;
        }

        /// <summary>
        /// Each call returns a new object, so callers never share formula state.
        /// </summary>
        public ISRFormula GetFormula(SRFormulaName.Names name)
        {
            switch (name)
            {
                case SRFormulaName.Names.TMSL: return new SRQuestCountFormula();
                case SRFormulaName.Names.QH: return new SRSumFormula();
                case SRFormulaName.Names.PJZ: return new SRAvgFormula();
                case SRFormulaName.Names.TFJQPJZ: return new SRScoreFactorFormula();
                case SRFormulaName.Names.BZC: return new SRStdFormula();
                case SRFormulaName.Names.XGXS: return new SRCorrFormula();
                case SRFormulaName.Names.BHTDSXDTMSL: return new SRQuestCountWithAttrFormula();
                case SRFormulaName.Names.SYWBZ: return new SRTextValuesFormula();
                case SRFormulaName.Names.SYSJZ: return new SRDTValuesFormula();
                case SRFormulaName.Names.SXZFW: return new SRPropValRangeFormula();
                case SRFormulaName.Names.DXXMB: return new SRDxxmbFormula();
                // A name with no case here gives null.
                default: return null;
            }
        }

        /// <summary>
        /// 由 &lt;Formula&gt;...&lt;/Formula&gt; 内容构造公式。
        /// </summary>
        public ISRFormula GetFormula(string content)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver set, LoadXml fetches no external DTDs or entities.
            doc.XmlResolver = null;
            doc.LoadXml(content);
            XmlNode rootNode = doc.SelectSingleNode("Formula");

            // An SRDxxmbFormula node skips every other field read below.
            XmlNode dxxmbNode = rootNode.SelectSingleNode("SRDxxmbFormula");
            if (dxxmbNode != null)
            {
                SRDxxmbFormula dxxmb = new SRDxxmbFormula();
                dxxmb.Deserialize(dxxmbNode.OuterXml);
                return dxxmb;
            }

            // A number with no matching case leaves formula null, and the ComputeAttrs assignment
            // then throws.
            SRFormulaName.Names name = (SRFormulaName.Names)Convert.ToInt32(rootNode.SelectSingleNode("Name").InnerText);
            ISRFormula formula = GetFormula(name);

            List<SRAttrInfo> attrs = new List<SRAttrInfo>();
            foreach (XmlNode attrNode in rootNode.SelectNodes("ComputeAttrs/ComputeAttr"))
            {
                attrs.Add(new SRAttrInfo(attrNode.SelectSingleNode("Id").InnerText, attrNode.SelectSingleNode("Name").InnerText));
            }
            formula.ComputeAttrs = attrs;
            // Name, ComputeAttrs-free ApplyRange and each attribute's Id and Name are required,
            // and a missing node throws on InnerText.
            formula.ApplyRange = (SRFormulaApplyRange)Convert.ToInt32(rootNode.SelectSingleNode("ApplyRange").InnerText);

            XmlNode seqNode = rootNode.SelectSingleNode("ApplySeq");
            // For example, "1,3" becomes [1, 3]. An empty entry such as "1,,3" makes
            // Convert.ToInt32 throw.
            formula.ApplySectionSeq = (seqNode == null || string.IsNullOrEmpty(seqNode.InnerText))
                ? new List<int>()
                : seqNode.InnerText.Split(',').Select(s => Convert.ToInt32(s)).ToList();

            // When these nodes are absent, the values set by the constructor stay in place.
            XmlNode applyPaperNode = rootNode.SelectSingleNode("IsApplyPaper");
            if (applyPaperNode != null)
            {
                formula.IsApplyPaper = Convert.ToBoolean(applyPaperNode.InnerText);
            }
            XmlNode attrsSetNode = rootNode.SelectSingleNode("ComputeAttrsSet");
            if (attrsSetNode != null)
            {
                formula.ComputeAttrsSet = attrsSetNode.InnerText;
            }
            return formula;
        }
    }
}
