/*
 * Builds the find parameters for a table test from one XML scoring element. Each attribute is read
 * by name, and Row, Col, TableNo and Count are passed through ScoringConst.SetFindParam. The
 * expected-answer key is taken from SetStdAnswer.
 */
using System;
using System.Linq;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps
{
    public class WpsParseScoringOfTableTest : ParseScoringRuleBase
    {
        /// <summary>
        /// 解析属性查找操作参数
        /// </summary>
        /// <param name="xe">属性查找操作</param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            WpsParseParamOfTableTestCom findParamOfTest = new WpsParseParamOfTableTestCom();
            findParamOfTest.Row = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            findParamOfTest.Col = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            findParamOfTest.TableNo = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo));
            // GetAttribute returns an empty string for an absent attribute. ConversionUnit is
            // therefore assigned only when it holds visible text, and otherwise keeps the
            // parameter object's own value.
            if (!string.IsNullOrWhiteSpace(xe.GetAttribute(XmlScoringResource.ConversionUnit)))
            {
                findParamOfTest.ConversionUnit = xe.GetAttribute(XmlScoringResource.ConversionUnit);
            }
            findParamOfTest.Count = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            findParamOfTest.OpvbKey = SetStdAnswer(xe);

            return findParamOfTest;

        }
    }
}
