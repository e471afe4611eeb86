/*
 * Reads a "query from record" scoring-rule XML element into a lookup parameter object. It plugs
 * into the base parser's find-parameter step by copying eight attributes. Any missing attribute
 * becomes an empty string, because GetAttribute returns that instead of null.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    /// <summary>
    /// 解析“从记录中查询“评分规则并创建执行对象
    /// </summary>
    public class ParseScoringRuleOfVfpRecord : ParseScoringRuleOfVfpBase
    {
        /// <summary>
        /// 策略方法:解析查找参数
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // A new object is created on every call, so each rule element gets its own parameters.
            VfpParseParamOfRecord findParam = new VfpParseParamOfRecord();
            findParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            findParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            findParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            findParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // The Ks properties pair with the Std properties: two SQL strings and two DBF files.
            findParam.KsSQLString = xe.GetAttribute(XmlScoringResource.SQLString);
            findParam.StdAnswerSQLString = xe.GetAttribute(XmlScoringResource.StdAnswerSQLString);
            findParam.KsDbfFile = xe.GetAttribute(XmlScoringResource.KsDbfFile);
            findParam.StdDbfFile = xe.GetAttribute(XmlScoringResource.StdDbfFile);

            // Returned as the interface so the base class can handle it like other parameter
            // types.
            return findParam;
        }
    }
}
