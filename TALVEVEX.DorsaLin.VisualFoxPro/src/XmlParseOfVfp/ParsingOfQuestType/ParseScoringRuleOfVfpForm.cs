/*
 * Parses the find parameters of form rules into a VfpParseParamOfForm, copying the shared
 * descriptor and define attributes plus the form file, form class name and form name.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    /// <summary>
    ///  表单分析类
    /// </summary>
    public class ParseScoringRuleOfVfpForm : ParseScoringRuleOfVfpBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Missing attributes come back as empty strings, so no property is left null.
            var vParam = new VfpParseParamOfForm();
            vParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            vParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            vParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            vParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // The form file, class name and form name come from the same attributes the
            // form-program parser reads for locating a form record.
            vParam.FormFile = xe.GetAttribute(XmlScoringResource.FormFile);
            vParam.FormClsName = xe.GetAttribute(XmlScoringResource.FormClsName);
            vParam.FormName = xe.GetAttribute(XmlScoringResource.FormName);
            vParam.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            vParam.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            vParam.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            return vParam;
        }
    }
}
