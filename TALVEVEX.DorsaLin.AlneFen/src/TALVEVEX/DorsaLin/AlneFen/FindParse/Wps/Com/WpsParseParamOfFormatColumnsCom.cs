/*
 * Reads column-layout values (column count, column width, line between columns) from a Word
 * document. The value comes from the page setup of the paragraph, or of the whole document, whose
 * text contains Find. GetKsAnswer parses the property key, checks the paragraph number and locates
 * the range. SetFormatColumnsValue then turns the range's TextColumns into a string, with width
 * converted to the unit held in ConversionUnit.
 */
using System;

using Microsoft.Office.Interop.Word;


using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.AlneFen.AlneFenCommon;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com
{
    public class WpsParseParamOfFormatColumnsCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger(" TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com.WpsParseParamOfFormatColumnsCom");

        public WpsParseParamOfFormatColumnsCom()
        {
            this.Para = 1;
            this.FndCount = 1;
            // This default unit is kept unless the XML parser supplies a non-blank ConversionUnit
            // attribute.
            this.ConversionUnit = "毫米";
        }


        private int para;

        /// <summary>
        /// 考生段落号开始位置
        /// </summary>
        public int Para
        {
            get { return para; }
            set { para = value; }
        }
        private string find;

        /// <summary>
        /// 参照文本
        /// </summary>
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        private int fndCount;

        /// <summary>
        /// 反查考生段落末尾段落数量
        /// </summary>
        public int FndCount
        {
            get { return fndCount; }
            set { fndCount = value; }
        }
        private string conversionUnit;

        /// <summary>
        /// 转义单位(毫米/厘米/英寸)
        /// </summary>
        public string ConversionUnit
        {
            get { return conversionUnit; }
            set { conversionUnit = value; }
        }

        

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            Microsoft.Office.Interop.Word._Document wps = (obj as Microsoft.Office.Interop.Word._Document);
            if (wps == null)
            {
                throw new CommonUtils.IllegalMarkParamException("WpsParseParamOfFormatParaGraphCom",
                            "不是要求的WPS._Document类型");
            }
            KsWpsFormatColumnsEnum giveEnum = KsWpsFormatColumnsEnum.NotSupport;
            try
            {
                // The parse ignores case. A missing or unknown key falls back to NotSupport
                // instead of throwing.
                giveEnum = (KsWpsFormatColumnsEnum)Enum.Parse(typeof(KsWpsFormatColumnsEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                giveEnum = KsWpsFormatColumnsEnum.NotSupport;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (giveEnum == KsWpsFormatColumnsEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            int docPragraphCount = wps.Paragraphs.Count;
            // A Para of zero or less skips this check. For example, with 3 paragraphs a Para of 5
            // is rejected, while a Para of 0 reads the whole content.
            if ( Para>0 && Para > docPragraphCount)
            {
                ksAnswer.ErrInfo = "考生文档段落数量小于指定段落参数！";
                return ksAnswer;
            }


            Microsoft.Office.Interop.Word.Range wdFnd = null;

            /// 1查找首字段功能
            // A Para of zero or less reads the whole document, as in the paragraph search.
            Range paraRange = Para > 0 ? wps.Paragraphs[Para].Range : wps.Content;
            // When the text does not contain Find, KsAnswerTxt is left unset and no ErrInfo is
            // given. A null Find makes IndexOf throw.
            if (paraRange.Text.IndexOf(Find) > -1)
            {
                wdFnd = paraRange;
                ksAnswer.KsAnswerTxt = SetFormatColumnsValue(wdFnd.PageSetup.TextColumns, giveEnum);

            }
           
            return ksAnswer;

        }

        /// <summary>
        /// Returns an empty string when the columns object is null or the enum value is not one of
        /// the three handled here.
        /// </summary>
        private string SetFormatColumnsValue(TextColumns TextColumns,  KsWpsFormatColumnsEnum Enu )
        {
            string value = string.Empty;
                  
            if (TextColumns != null)
            {
                if (Enu == KsWpsFormatColumnsEnum.Columns)
                {
                    value = TextColumns.Count.ToString();
                }
                else if (Enu == KsWpsFormatColumnsEnum.ColumnWidth)
                {
                    // The width is converted from points to the configured unit.
                    value = ScoringConst.PointsToCm_Mm_Inch( TextColumns.Width,this.ConversionUnit).ToString();
                }
                else if (Enu == KsWpsFormatColumnsEnum.ColLine)
                {
                   // In Office automation LineBetween is -1 for true and 0 for false. Negating it
                   // gives "1" when a line is drawn and "0" when none is.
                   value=((int)TextColumns.LineBetween * -1).ToString();
                }
            }
            return value;
        }

    }
}
