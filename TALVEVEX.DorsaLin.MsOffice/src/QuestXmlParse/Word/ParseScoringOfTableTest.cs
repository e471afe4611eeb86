/*
 * Builds the Word table-test find-parameter from a scoring XML element. Row, Col and TableNo go
 * through OfficeParseUtils.SetFindParam, ColsToBeCompared stays as raw text, and the standard
 * answer is attached last.
 */
using System.Xml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
	public class ParseScoringOfTableTest : ParseScoringRuleBase
	{
		protected override IFindParseParam ParseFindParam(XmlElement xe)
		{
			AbstractWordParseParamOfTableTest col=ParseTypeFactory.GetParserOfTableTestByType(ParseType);
			col.Row=OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
			col.Col=OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
			col.ColsToBeCompared=xe.GetAttribute(XmlScoringResource.ColsToBeCompared);
			// SetFindParam is evaluated twice on the same attribute, and any result below 1 is
			// raised to 1. For example, 0 or -2 becomes 1, while 3 stays 3.
			col.TableNo=(OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo)))<1?1:(OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo)));
			col.OpvbKey=SetStdAnswer(xe);
			return col;
		}
	}
}
