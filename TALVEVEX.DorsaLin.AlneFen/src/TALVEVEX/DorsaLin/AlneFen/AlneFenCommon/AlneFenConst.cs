/*
 * String constants that name the supported question types, grouped by document kind:
 * word-processor (wps), spreadsheet (et) and presentation (wpp).
 */
namespace TALVEVEX.DorsaLin.AlneFen.AlneFenCommon
{
    public class AlneFenConst
    {
        //wps
        public const string WpsType_ParaFind = "ParaFind";
        public const string WpsType_FormatParaGraph = "FormatParaGraph";
        public const string WpsType_TableTest = "TableTest";
        public const string WpsType_TableSelectRowCol = "TableSelectRowCol";
        public const string WpsType_PageSetup = "PageSetup";
        public const string WpsType_FormatColumns = "FormatColumns";
        public const string WpsType_FormatPicture = "FormatPicture";

        //et
        public const string EtType_ParaFind = "ParaFind";
        public const string EtType_Border = "Border";
        public const string EtType_Chart = "Chart";

        //wpp
        public const string WppType_Transition = "Transition";
        public const string WppType_SlideFind = "SlideFind";
        public const string WppType_TextEffect = "TextEffect";
        public const string WppType_Body = "Body";
        public const string WppType_AnimationSet = "AnimationSet";
        public const string WppType_Table = "Table";
    }
}
