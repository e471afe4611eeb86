/*
 * Builds the search parameters for a slide master effect scoring rule from one XML rule element. A
 * factory picks the concrete parameter object by ParseType, then the element's attributes and
 * standard answer fill it.
 */
using System;
using System.Linq;

using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    public class ParseScoringOfPptSlideMasterEffect : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // The concrete subclass comes from this.ParseType, and the assignments below touch
            // only members of the abstract base.
            AbstractPptParseParamOfSlideMasterEffect paramOfSlideMasterEffect = PptParseTypeFactory.GetParserOfPptSlideMasterEffectByType(this.ParseType);
            // ShapeNum and Count pass through SetFindParam, while the text attributes are stored
            // as read. A missing attribute yields an empty string from GetAttribute.
            paramOfSlideMasterEffect.ShapeNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.ShapeNum));
            paramOfSlideMasterEffect.WatermarkText = xe.GetAttribute(XmlScoringResource.WatermarkText);
            paramOfSlideMasterEffect.Count = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            paramOfSlideMasterEffect.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            paramOfSlideMasterEffect.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            paramOfSlideMasterEffect.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            paramOfSlideMasterEffect.OpvbKey = this.SetStdAnswer(xe);

            return paramOfSlideMasterEffect;
        }
    }
}
