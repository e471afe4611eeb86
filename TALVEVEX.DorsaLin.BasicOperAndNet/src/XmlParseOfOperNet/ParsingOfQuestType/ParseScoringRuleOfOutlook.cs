/*
 * Builds the search parameters for one mail-client scoring rule from its XML element. Besides the
 * common attributes and file name, it copies mail fields and contact fields into
 * OperParseParamOfOutlook.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.BasicOperAndNet.FindParse;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOperNet.ParsingOfQuestType
{
    public class ParseScoringRuleOfOutlook : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            // The mail fields are sender, recipients, copy list, subject, attachment and content.
            // The contact fields are group, name and address. Each is copied from its attribute,
            // and any absent attribute becomes an empty string.
            return new OperParseParamOfOutlook
            {
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc),
                PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam),
                ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType),
                FileName = xe.GetAttribute(XmlScoringResource.FileName),
                From = xe.GetAttribute(XmlScoringResource.From),
                To = xe.GetAttribute(XmlScoringResource.To),
                Cc = xe.GetAttribute(XmlScoringResource.Cc),
                Subject = xe.GetAttribute(XmlScoringResource.Subject),
                Attach = xe.GetAttribute(XmlScoringResource.Attach),
                MailContent = xe.GetAttribute(XmlScoringResource.MailContent),
                GroupName = xe.GetAttribute(XmlScoringResource.GroupName),
                ContactName = xe.GetAttribute(XmlScoringResource.ContactName),
                ContactEmail = xe.GetAttribute(XmlScoringResource.ContactEmail)
            };
        }
    }
}
