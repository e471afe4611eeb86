/*
 * Parses Access table schema scoring rules by overriding ParseFindParam to copy the common
 * property attributes plus TableName and ColumnName from a rule element into an
 * AccessParseParamOfTableSchema.
 */
using System.Xml;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    /// <summary>
	///     解析试题整体格式评分点规则
	/// </summary>
    public class ParseScoringRuleOfTableSchema : ParseScoringRuleOfAccessBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Absent attributes come back as empty strings from GetAttribute, so the field stays
            // empty instead of failing.
            return new AccessParseParamOfTableSchema
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                TableName = xe.GetAttribute(XmlScoringResource.TableName),
                ColumnName = xe.GetAttribute(XmlScoringResource.ColumnName),
            };
        }
    }
}
