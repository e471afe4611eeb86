/*
 * Builds a SmartArt find parameter from one scoring XML element. The factory picks the concrete
 * parser by ParseType. The slide, SmartArt, node and subnode positions are converted through
 * OfficeParseUtils.SetFindParam, Find is copied as given, and SetStdAnswer supplies OpvbKey last.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    /// <summary>
    /// 幻灯片中SmartArt的查找或属性解析
    /// opvb-->smartart
    /// </summary>
    public class ParseScoringOfPptSmartArt : ParseScoringRuleBase
    {
        /// <summary>
        /// 解析查找参数
        /// </summary>
        /// <param name="xe">xml元素</param>
        /// <returns>解析后的参数</returns>
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            AbstractPptParseParamOfSmartArt opvbSmartArt = PptParseTypeFactory.GetParserOfPptSmartArtByType(ParseType);

            //在第几张幻灯片中查找
            opvbSmartArt.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            //在第几个SmartArt中查找
            opvbSmartArt.SmartArtNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SmartArtNum));
            //在第几个 SmartArt图形节点 中查找
            opvbSmartArt.SmartArtNodeNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SmartArtNodeNum));
            //在第几个 SmartArt图形子节点 中查找
            opvbSmartArt.SmartArtSubNodeNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SmartArtSubNodeNum));

            //查找
            opvbSmartArt.Find = xe.GetAttribute(XmlScoringResource.Find);
            //要查找或修改的属性
            opvbSmartArt.OpvbKey = SetStdAnswer(xe);

            return opvbSmartArt;
        }
    }

}
