/*
 * Builds the parameters for a check that a picture exists on a slide, from one scoring-rule XML
 * element: PptParseTypeFactory supplies the object for ParseType, SlideNum and PicFrame are parsed
 * from attributes, and SetStdAnswer gives the expected answer.
 */
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.Xml;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    /// <summary>
    /// 解析器解析PPT图片是否存在的参数
    /// </summary>
    public class ParseScoringOfPptShapePicExist : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractPptParseParamOfShapePicExist abstractPptParseParamOfShapePicExist =
              FindParse.PowerPoint.PptParseTypeFactory.GetParserOfPptShapePicExistByType(this.ParseType);

            // Both numbers come straight from OfficeParseUtils.SetFindParam, and no default or
            // range check is applied here, unlike the chart parser's series fields.
            abstractPptParseParamOfShapePicExist.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            abstractPptParseParamOfShapePicExist.PicFrame = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.PicFrame));
            abstractPptParseParamOfShapePicExist.OpvbKey = this.SetStdAnswer(xe);

            return abstractPptParseParamOfShapePicExist;
        }
    }
}
