/*
 * Builds a WppParseParamOfTableCom from one rule element's attributes. The slide, table, row,
 * column and cell-type values are converted through ScoringConst.SetFindParam, and the linked
 * Excel name is copied as text. OpvbKey comes from the base class's SetStdAnswer, as in
 * WppParseScoringOfSlideFind.
 */
using System.Xml;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp
{
    public class WppParseScoringOfTable : ParseScoringRuleBase
    {
        #region ParseScoringRuleBase成员
        /// <summary>
        /// 解析SR的外部参数信息
        /// </summary>
        /// <param name="xe">XmlElement</param>
        /// <returns>IFindParseParam</returns>
        protected override TALVEVEX.DorsaLin.DorsaLinRule.IFindParseParam ParseFindParam(XmlElement xe)
        {
            WppParseParamOfTableCom wppara = new WppParseParamOfTableCom();
            wppara.SlideNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            wppara.TableNum = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNum));
            wppara.Row = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            wppara.Col = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            wppara.CellsType = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.CellsType));
            wppara.LinkedExcelName = xe.GetAttribute(XmlScoringResource.LinkedExcelName);
            wppara.OpvbKey = base.SetStdAnswer(xe);
            return wppara;
        }
        #endregion
    }
}
