/*
 * Reads a PowerPoint custom-show scoring rule from XML into its find parameters.
 */
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    public class ParseScoringOfPptCustShow: ParseScoringRuleBase
    {
        /// <summary>
        /// 得到查找参数
        /// </summary>
        /// <returns>查找参数IFindParseParam</returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // ParseType, set by MsOfficeXmlSimpleFactory, chooses which concrete custom-show find
            // parameter the factory returns.
            var findParam = PptParseTypeFactory.GetParserOfPptCustShowByType(this.ParseType);
            findParam.CustShowName = xe.GetAttribute(XmlScoringResource.CustShowName); //查找的主体属性值

            // The standard answer is built from the same element and stored as OpvbKey, the object
            // whose PropKey the GetKsAnswer methods in this document parse.
            findParam.OpvbKey = this.SetStdAnswer(xe);
            return findParam;
        }
    }
}
