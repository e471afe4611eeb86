/*
 * Reads a compile rule element, which XmlProgSimpFactory hands over only for C and Java, into a
 * ProgCompileScoringFindParam. It holds the compiler path, executable, option string and output
 * setting exactly as written in the XML.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Programming.FindParse;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class ParseScoringOfCompile : ParseScoringRuleOfProgram
    {

        #region IParseScoringRuleXml 成员

        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            ProgCompileScoringFindParam progCompileScoringFindParam = new ProgCompileScoringFindParam();
            progCompileScoringFindParam.CompilerPath = xe.GetAttribute(XmlScoringResource.CompilerPath);
            progCompileScoringFindParam.CompilerExe = xe.GetAttribute(XmlScoringResource.CompilerExe);
            // The options string is copied unparsed; a missing attribute gives an empty string.
            string compileDescription = xe.GetAttribute(XmlScoringResource.CompileOptions);
            progCompileScoringFindParam.CompileOptions = compileDescription;
            progCompileScoringFindParam.CompileOutput = xe.GetAttribute(XmlScoringResource.CompileOutput);
            return progCompileScoringFindParam;
        }

        #endregion
    }
}
