/*
 * Parses the find parameters of form-program rules into a VfpParseParamOfFormProgram. That class's
 * GetKsAnswer later opens the form file, finds the record by class and form name, and reads its
 * methods. Besides the shared descriptor, this parser copies form and procedure locators and the
 * expected line. It also collects the child elements as the answer list used by the
 * ChkModifyFormProgram check.
 */
using System.Collections.Generic;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    /// <summary>
    ///  表单过程分析类
    /// </summary>
    public class ParseScoringRuleOfVfpFormProgram : ParseScoringRuleOfVfpBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            var vParam = new VfpParseParamOfFormProgram();
            vParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            vParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            vParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            vParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            vParam.FormFile = xe.GetAttribute(XmlScoringResource.FormFile);
            vParam.FormClsName = xe.GetAttribute(XmlScoringResource.FormClsName);
            vParam.FormName = xe.GetAttribute(XmlScoringResource.FormName);
            vParam.PrgName = xe.GetAttribute(XmlScoringResource.PrgName);
            vParam.FormObjName = xe.GetAttribute(XmlScoringResource.FormObjName);
            vParam.FormObjProcedureName = xe.GetAttribute(XmlScoringResource.FormObjProcedureName);
            // LineNum stays a string here and is passed on unchanged to the line check.
            vParam.LineNum = xe.GetAttribute(XmlScoringResource.LineNum);
            //此内容可能为空
            vParam.LineStr = xe.GetAttribute(XmlScoringResource.LineStr);

            var answerLst = new List<string>();
            // Every element child adds its InnerText in document order, whatever its tag, and text
            // and comment nodes are skipped. With no element children the list is empty, not null.
            foreach (XmlNode xn in xe.ChildNodes)
            {
                var xe1 = xn as XmlElement;
                if (xe1 == null) continue;
                answerLst.Add(xn.InnerText);
            }
            vParam.AnswerLst = answerLst;
            return vParam;
        }
    }
}
