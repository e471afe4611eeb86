/*
 * Turns a menu scoring-rule XML element into a VfpParseParamOfMenu. The shared settings (property
 * key, description, parameter, return type) and the menu settings (menu file, menu and submenu
 * names, line number, line text) are copied straight from attributes. The text of each child
 * element becomes one entry of the answer list.
 */
using System.Collections.Generic;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml.XPath;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType {
    /// <summary>
    /// VFP题型作答工具，我们需要在此类中实现VFP的MENU节点解析
    /// </summary>
    public class ParseScoringRuleOfVfpMenu : ParseScoringRuleOfVfpBase {

        protected override IFindParseParam ParseFindParam(XmlElement xe) {
           
            // XmlElement.GetAttribute returns an empty string for an absent attribute, so every
            // unset property arrives as "" rather than null.
            VfpParseParamOfMenu pParam = new VfpParseParamOfMenu();
            pParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            pParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            pParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            pParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);

            // 以下为菜单特有的属性
            pParam.MnxName = xe.GetAttribute(XmlScoringResource.MnxName);
            pParam.MenuName = xe.GetAttribute(XmlScoringResource.MenuName);
            pParam.SubMenuName = xe.GetAttribute(XmlScoringResource.SubMenuName);
            pParam.SubSubMenuName = xe.GetAttribute(XmlScoringResource.SubSubMenuName);
            pParam.LineNum = xe.GetAttribute(XmlScoringResource.LineNum);
            pParam.LineStr = xe.GetAttribute(XmlScoringResource.LineStr);


            List<string> strLst = new List<string>();
            // Only element children count; text, whitespace and comment nodes are skipped, entries
            // keep document order, and an element with no child elements yields an empty list.
            foreach (XmlNode xn in xe.ChildNodes) {
                if (xn as XmlElement == null) {
                    continue;
                }
                strLst.Add(xn.InnerText);
            }
            pParam.AnswerLst = strLst;
            return pParam;
        }
    }
}
