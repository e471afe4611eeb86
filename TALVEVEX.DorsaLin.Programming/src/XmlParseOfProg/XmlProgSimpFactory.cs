/*
 * Chooses the rule parser for one score point from the subject type and the program scoring type
 * read from the scoring XML. Both values are matched case-insensitively against enum member names.
 * Text-extraction rules get a parser for their subject, compile rules are accepted only for C and
 * Java, compile-and-run rules only for Java, and output rules for every subject. Any other pair
 * falls through to null, which ProgParseQuestScoreXml turns into an IllegalMarkParamException.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    public class XmlProgSimpFactory
    {
        public static ParseScoringRuleBase GetParserByType(string subjectType, string type)
        {
            // The XML value must spell the enum member name, e.g. "progtext" matches ProgText; a
            // null or empty type matches no branch and yields null.
            if (ProgTextTypeEnum.ProgText.ToString().Equals(type, StringComparison.OrdinalIgnoreCase))
            {
                if (CommonUtils.ProgramSubjectEnum.C.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfProgTextC();
                }
                if (CommonUtils.ProgramSubjectEnum.CPlus2.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    return new XmlParseOfProg.ParseScoringOfProgTextCPlus2();
                }
                if (CommonUtils.ProgramSubjectEnum.Java.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfProgTextJava();
                }
                if (CommonUtils.ProgramSubjectEnum.VB.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfProgTextVB();
                }
                if (CommonUtils.ProgramSubjectEnum.Web.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    // Web subjects get the same Java text parser, so their answers are read by
                    // ProgTextFindParamOfJava.
                    return new ParseScoringOfProgTextJava();
                }

            }
            else if (ProgTextTypeEnum.ProgCompile.ToString().Equals(type, StringComparison.OrdinalIgnoreCase))
            {
                if (CommonUtils.ProgramSubjectEnum.C.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase)
                    || CommonUtils.ProgramSubjectEnum.Java.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfCompile();
                }
            }
            else if (ProgTextTypeEnum.ProgOutput.ToString().Equals(type, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfOutput();
            }
            else if (ProgTextTypeEnum.ProgCompileOutput.ToString().Equals(type, StringComparison.OrdinalIgnoreCase))
            {
                if (CommonUtils.ProgramSubjectEnum.Java.ToString().Equals(subjectType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfCompileOutputOfJava();
                }
            }
            return null;
        }
    }
}
