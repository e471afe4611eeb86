/*
 * Picks the scoring-rule parser for a question from the Office application and a type keyword, and
 * gives each new parser the caller's parseType. officeType is checked against MsOfficeType.MSWord,
 * MSExcel and MSPowerPoint first, because one keyword maps to different classes per application:
 * "Chart" yields ParseScoringOfChart for Word, ParseScoringOfExcelCharts for Excel and
 * ParseScoringOfPptChart for PowerPoint. Keywords are matched as whole strings ignoring case. An
 * unknown application or keyword returns null, so callers must check the result.
 */
using System;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse
{
    public class MsOfficeXmlSimpleFactory
    {
        /// <summary>
        /// Each call builds a fresh parser; nothing is cached or shared between calls. parseType is
        /// stored as ParseType, which a parser later hands to its find-param factory, as
        /// ParseScoringOfPptCustShow does when choosing its concrete find parameter.
        /// </summary>
        public static ParseScoringRuleBase GetParserByType(int officeType, string wepType, int parseType)
        {
            if (MsOfficeType.MSWord == officeType)//Word
            {
                // The comparisons use string.Equals with OrdinalIgnoreCase, so "parafind" and
                // "PARAFIND" both match. A null wepType matches nothing and ends in the null
                // return below.
                if ("ParaFind".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfParaFind { ParseType = parseType };
                }
                if ("TextFrameFind".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfTextFrameFind { ParseType = parseType };
                }
                if ("PageSetup".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfPageSetup { ParseType = parseType };
                }
                if ("FormatParaGraph".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfFormatParaGraph { ParseType = parseType };
                }
                if ("Document".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfDocument { ParseType = parseType };
                }
                // Because matches are whole-string, "TableTest" further down cannot catch
                // "TableTestRowCol", and the order of these checks does not change the result.
                if ("TableTestRowCol".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfTableTestRowCol { ParseType = parseType };
                }
                if ("TableSelectRowCol".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfTableSelectRowCol { ParseType = parseType };
                }
                if ("FormatPicture".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfFormatPicture { ParseType = parseType };
                }
                if ("SmartArt".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfSmartArt { ParseType = parseType };
                }
                if ("Chart".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfChart { ParseType = parseType };
                }
                if ("Shape".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfShape { ParseType = parseType };
                }
                if ("TableTest".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfTableTest { ParseType = parseType };
                }
                // An unrecognised Word keyword returns null here rather than falling through to
                // the Excel or PowerPoint checks.
                return null;
            }
            if (MsOfficeType.MSExcel == officeType)// Excel
            {
                // "ParaFind", "PageSetup" and "Chart" are shared with Word, and "Table" and
                // "Chart" with PowerPoint. Only the officeType check above makes these keywords
                // build the Excel classes.
                if ("ParaFind".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelParaFind { ParseType = parseType };
                }
                if ("Border".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelBorder { ParseType = parseType };
                }
                if ("FormatCondition".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelFormatCondition { ParseType = parseType };
                }
                if ("WorksheetTab".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelWorksheetTab { ParseType = parseType };
                }
                if ("Chart".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelCharts { ParseType = parseType };
                }
                if ("ParaFont".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelParaFont { ParseType = parseType };
                }
                if ("Subtotal".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelSubtotal { ParseType = parseType };
                }
                if ("Table".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelTable { ParseType = parseType };
                }
                if ("PivotTable".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelPivotTable { ParseType = parseType };
                }
                if ("ParaTitleFind".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelParaTitleFind { ParseType = parseType };
                }
                if ("Workbook".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelWorkbook { ParseType = parseType };
                }

                // "WorksheetTab" and "Sheet" are separate keywords that build different parser
                // classes; the keyword in the rule decides which one is used.
                if ("Sheet".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelWorkOrChartsheetTab { ParseType = parseType };
                }

                if ("PageSetup".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                {
                    return new ParseScoringOfExcelPageSetup { ParseType = parseType };
                }
                // Unrecognised Excel keywords return null here.
                return null;
            }
            // Execution reaches this point only when officeType matched neither Word nor Excel;
            // anything other than PowerPoint returns null. The PowerPoint keywords below are then
            // checked without an enclosing if block.
            if (MsOfficeType.MSPowerPoint != officeType)
            {
                return null;
            }
            // "SmartArt" and "Shape" in this branch build the PowerPoint classes, not the Word
            // classes that share those keywords.
            if ("SlideFind".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptSlideFind { ParseType = parseType };
            }
            if ("Body".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptBody { ParseType = parseType };
            }
            if ("Transition".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptTransition { ParseType = parseType };
            }
            if ("Table".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptTable { ParseType = parseType };
            }
            if ("SmartArt".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptSmartArt { ParseType = parseType };
            }
            if ("CustShow".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptCustShow { ParseType = parseType };
            }
            if ("AnimationSetting".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptAnimationSetting { ParseType = parseType };
            }
            if ("SlideMasterEffect".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptSlideMasterEffect { ParseType = parseType };
            }
            if ("TextEffect".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptTextEffect { ParseType = parseType };
            }
            if ("ShapePicExist".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptShapePicExist { ParseType = parseType };
            }
            if ("Chart".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptChart { ParseType = parseType };
            }
            if ("Shape".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringOfPptShape { ParseType = parseType };
            }
            // An unknown PowerPoint keyword also returns null.
            return null;
        }
    }
}
