/*
 * Holds the string keys that name the question types for Word, Excel and PowerPoint, plus two
 * integer parse-type codes, one named for COM and one for XML. Several values repeat across
 * applications: "ParaFind", "Chart", "Table", "PageSetup", "SmartArt" and "Shape". A value alone
 * therefore does not tell which application it belongs to; the constant's group does.
 */
namespace TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon
{
    public class MsOfficeConst
    {

        public const string WordType_ParaFind = "ParaFind";
        public const string WordType_TextFrameFind = "TextFrameFind";
        public const string WordType_PageSetup = "PageSetup";
        public const string WordType_FormatParaGraph = "FormatParaGraph";
        public const string WordType_Document = "Document";
        public const string WordType_TableTestRowCol = "TableTestRowCol";
        public const string WordType_TableSelectRowCol = "TableSelectRowCol";
        public const string WordType_FormatPicture = "FormatPicture";
        public const string WordType_SmartArt = "SmartArt";
        public const string WordType_Chart = "Chart";
        public const string WordType_Shape = "Shape";
        public const string WordType_TableTest = "TableTest";

        public const string SplitString_Blank = " ";

        public const string ExcelType_ParaFind = "ParaFind";
        public const string ExcelType_Border = "Border";
        /// <summary>
        /// The value is the singular "FormatCondition", though the constant's name is plural.
        /// Anything that matches on the string must use the value.
        /// </summary>
        public const string ExcelType_FormatConditions = "FormatCondition";
        /// <summary>
        /// The value "WorksheetTab" differs from the constant's name; string matching depends on
        /// the value.
        /// </summary>
        public const string ExcelType_WorkSheetName = "WorksheetTab";
        public const string ExcelType_Charts = "Chart";
        public const string ExcelType_ParaFont = "ParaFont";
        public const string ExcelType_Subtotal = "Subtotal";
        public const string ExcelType_Table = "Table";
        public const string ExcelType_PageSetup = "PageSetup";
        public const string ExcelPivoTable = "PivotTable";
        public const string ExcelParaTitleFind = "ParaTitleFind";


        public const string ExcelWorkbook = "Workbook";
        public const string ExcelSheet = "Sheet";

        public const string PptType_SlideFind = "SlideFind";
        public const string PptType_Body = "Body";
        public const string PptType_Transition = "Transition";
        public const string PptType_Table = "Table";
        public const string PptType_SmartArt = "SmartArt";
        public const string PptType_Chart = "Chart";
        public const string PptType_Shape = "Shape";
        public const string PptType_CustShow = "CustShow";
        public const string PptType_AnimationSetting = "AnimationSetting";
        public const string PptType_SlideMasterEffect = "SlideMasterEffect";
        public const string PptType_TextEffect = "TextEffect";
        public const string PptType_ShapePicExist = "ShapePicExist";

        public const int ParseType_COM = 1;
        public const int ParseType_XML = 2;





    }
}
