/*
 * Walks the floating shapes of a COM Word document and, for pictures whose name equals Pic_Name
 * (every picture when it is empty), reads one format property chosen by OpvbKey.PropKey. Each
 * match appends "name_value|", so the output follows Shapes order. When no picture matches, the
 * answer is "" with no ErrInfo.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// 读取Word文档中浮动图片（名称为 Pic_Name，空时为每张图片）的格式：环绕方式、映像类型、是否可见、
    /// 所在段落的样式。多张图片时每项为 "名称_值|"。
    /// </summary>
    public class WordParseParamOfFormatPictureCom : AbstractWordParseParamOfFormatPicture
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Document doc = obj as _Document;
            if (doc == null)
                throw new IllegalMarkParamException("WordParseParamOfFormatPictureCom", "不是要求的MSWord._Document类型");
            WordFormatPictureEnum prop = WordFormatPictureEnum.NotSupport;
            try
            {
                prop = (WordFormatPictureEnum)Enum.Parse(typeof(WordFormatPictureEnum), OpvbKey.PropKey, true);
            }
            catch
            {
                prop = WordFormatPictureEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == WordFormatPictureEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            answer.KsAnswerTxt = "";
            foreach (dynamic shape in doc.Shapes)
            {
                // Only doc.Shapes is walked, so inline pictures are never seen. The name
                // comparison is exact and case-sensitive.
                if (shape.Type != MsoShapeType.msoPicture || (!string.IsNullOrEmpty(Pic_Name) && shape.Name != Pic_Name))
                    continue;
                string val;
                // Any parsed key other than WrapFormat, ReflectionType and PicVisible falls to the
                // final else and reads the local style name of the paragraph the picture is
                // anchored to.
                if (prop == WordFormatPictureEnum.WrapFormat)
                    val = Convert.ToString(shape.WrapFormat.Type);
                else if (prop == WordFormatPictureEnum.ReflectionType)
                    val = Convert.ToString(shape.Reflection.Type);
                else if (prop == WordFormatPictureEnum.PicVisible)
                    val = shape.Visible == MsoTriState.msoTrue ? "true" : "false";
                else
                    val = Convert.ToString(shape.Anchor.ParagraphFormat.Style.NameLocal);
                // Example: pictures P1 and P2 give "P1_<value>|P2_<value>|", with the trailing bar
                // kept.
                answer.KsAnswerTxt += shape.Name + "_" + val + "|";
            }
            return answer;
        }
    }
}
