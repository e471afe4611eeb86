/*
 * Reads one paragraph-format property, such as alignment, indents, spacing or drop-cap settings,
 * from a paragraph of a document reached through the Word interop types, and returns it as text
 * for scoring. GetKsAnswer checks the object type, parses the property key and checks the
 * paragraph number against the paragraph count. It then reads the one property the key names. Only
 * the drop-cap distance is converted, using ConversionUnit; every other value is the raw COM value
 * turned into text.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com
{
    public class WpsParseParamOfFormatParaGraphCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger(" TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com.WpsParseParamOfFormatParaGraphCom");

        public WpsParseParamOfFormatParaGraphCom()
        {
            Para = 1;
            DropCapNum = 1;
            // Para is 1-based, like the Paragraphs collection it indexes; the unit text is passed
            // to ScoringConst.PointsToCm_Mm_Inch for the drop-cap distance only.
            ConversionUnit = "毫米";
        }

        private int _para;
        public int Para
        {
            get { return _para; }
            set { _para = value; }
        }

        private int _DropCapNum;
        public int DropCapNum
        {
            get { return _DropCapNum; }
            set { _DropCapNum = value; }
        }

        /// <summary>
        /// 当执行查找时用于提示的任务文本。
        /// </summary>
        private string _findWordString;
        public string FindWordString
        {
            get { return _findWordString; }
            set { _findWordString = value; }
        }
        private string _ConversionUnit;
        public string ConversionUnit
        {
            get { return _ConversionUnit; }
            set { _ConversionUnit = value; }
        }

        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Document fndDocument = obj as _Document;
            if (fndDocument == null)
            {
                throw new IllegalMarkParamException("WpsParseParamOfFormatParaGraphCom", "不是要求的WPS._Document类型");
            }

            KsWpsFormatParaGraphEnum ksFormatParaGraphEnum = KsWpsFormatParaGraphEnum.NotSupport;
            try
            {
                // The parse ignores case; an unknown, null or malformed key falls back to
                // NotSupport instead of throwing.
                ksFormatParaGraphEnum = (KsWpsFormatParaGraphEnum)Enum.Parse(typeof(KsWpsFormatParaGraphEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                ksFormatParaGraphEnum = KsWpsFormatParaGraphEnum.NotSupport;
            }

            DorsaLinRule.KsAnswer.KsAnswerOfString ksAnswerOfString = new DorsaLinRule.KsAnswer.KsAnswerOfString();
            if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            int countIndex = fndDocument.Paragraphs.Count;

            // Rejects only numbers above the count: with 5 paragraphs, a Para of 6 returns this
            // error, while a Para of 0 or below passes this check and reaches the indexer.
            if (Para > 0 && Para > countIndex)
            {
                ksAnswerOfString.ErrInfo = "考生文档段落数量小于指定段落参数！";
                return ksAnswerOfString;
            }
            string txt = string.Empty;
            if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.Alignment)
            {
                // Concatenating with an empty string calls ToString, so an enum value such as the
                // alignment comes out as its member name, and numeric values come out as decimal
                // text.
                txt = fndDocument.Paragraphs[Para].Alignment + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.CharacterFirstIndent)
            {
                txt = fndDocument.Paragraphs[Para].CharacterUnitFirstLineIndent + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.LineUnitBefore)
            {
                txt = fndDocument.Paragraphs[Para].LineUnitBefore + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.LineUnitAfter)
            {
                txt = fndDocument.Paragraphs[Para].LineUnitAfter + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.CharacterLeftIndent)
            {
                txt = fndDocument.Paragraphs[Para].CharacterUnitLeftIndent + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.CharacterRightIndent)
            {
                txt = fndDocument.Paragraphs[Para].CharacterUnitRightIndent + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.LineSpacingRule)
            {
                txt = fndDocument.Paragraphs[Para].LineSpacingRule + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.DropCap_Position)
            {
                txt = fndDocument.Paragraphs[Para].DropCap.Position + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.DropCap_FontName)
            {
                // FontName is a string, so this yields the font name as stored.
                txt = fndDocument.Paragraphs[Para].DropCap.FontName.ToString();
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.DropCap_LinesToDrop)
            {
                txt = fndDocument.Paragraphs[Para].DropCap.LinesToDrop + "";
            }
            else if (ksFormatParaGraphEnum == KsWpsFormatParaGraphEnum.DropCap_DistanceFromText)
            {
                // DistanceFromText is given in points, and it is converted into the unit named by
                // ConversionUnit before being turned into text.
                txt = ScoringConst.PointsToCm_Mm_Inch(fndDocument.Paragraphs[Para].DropCap.DistanceFromText, ConversionUnit) + "";
            }
            else
            {
                // A key that parses to a member with no branch here puts the same message into the
                // description, the log and the answer text, so the answer text is never empty in
                // this case.
                ksAnswerOfString.KsAnswerDescription = "在指定的文档中未找到指定的属性【" + ksFormatParaGraphEnum.ToString() + "】";
                log.Info("在指定的文档中未找到指定的属性【" + ksFormatParaGraphEnum.ToString() + "】");
                txt = "在指定的文档中未找到指定的属性【" + ksFormatParaGraphEnum.ToString() + "】";
            }
            ksAnswerOfString.KsAnswerTxt = txt;
            return ksAnswerOfString;
        }
    }
}
