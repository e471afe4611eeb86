/*
 * Parses the find parameters of data-table and local-view rules into a VfpParseParamOfDataTblView,
 * copying the shared descriptor and define attributes plus the database and table names.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType
{
    /// <summary>
    ///  数据表/本地视图分析类
    /// </summary>
    public class ParseScoringRuleOfVfpDataTblView : ParseScoringRuleOfVfpBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // GetAttribute returns an empty string for a missing attribute, so every property gets
            // a value and none stays null.
            var vParam = new VfpParseParamOfDataTblView();
            vParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            vParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            vParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            vParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // DbName and TblViewName are the only type-specific values. The TableName attribute
            // supplies TblViewName.
            vParam.DbName = xe.GetAttribute(XmlScoringResource.DbName);
            vParam.TblViewName = xe.GetAttribute(XmlScoringResource.TableName);
            vParam.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            vParam.Define2 = xe.GetAttribute(XmlScoringResource.Define2);
            vParam.Define3 = xe.GetAttribute(XmlScoringResource.Define3);
            return vParam;
        }
    }
}
