/*
 * Reads a Java compile-and-run rule element into a ProgCompileOutputScoringOfJavaFindParam. It
 * takes the compiler location, executable, options and output setting as a plain compile rule
 * does, plus the class file name to run and the standard file to compare against.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Programming.FindParse.Java;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class ParseScoringOfCompileOutputOfJava : ParseScoringRuleOfProgram
    {
        #region IParseScoringRuleXml 成员

        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            ProgCompileOutputScoringOfJavaFindParam progCompileScoringFindParam = new ProgCompileOutputScoringOfJavaFindParam();
            progCompileScoringFindParam.CompilerPath = xe.GetAttribute(XmlScoringResource.CompilerPath);
            progCompileScoringFindParam.CompilerExe = xe.GetAttribute(XmlScoringResource.CompilerExe);
            progCompileScoringFindParam.CompileOptions = xe.GetAttribute(XmlScoringResource.CompileOptions);
            progCompileScoringFindParam.CompileOutput = xe.GetAttribute(XmlScoringResource.CompileOutput);
            progCompileScoringFindParam.JavaClassFileName = xe.GetAttribute(XmlScoringResource.JavaClassFileName);
            progCompileScoringFindParam.SysStdFile = xe.GetAttribute(XmlScoringResource.SysStdFile);
            // CompareType is the only value converted, through ScoringConst.SetFindParam; the rest
            // stay raw attribute strings, empty when absent.
            progCompileScoringFindParam.CompareType = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.CompareType));
            return progCompileScoringFindParam;
        }

        #endregion
    }
}
