/*
 * Reads picture properties from a Word document COM object and returns them as one string answer.
 * GetKsAnswer casts the object to Word._Document and throws IllegalMarkParamException if it is not
 * one. It then turns the property key into a KsWpsPictureEnu value; an unknown key gives an answer
 * that holds only an error message. Floating shapes are walked first, each picture adding an entry
 * to the text, and inline pictures are counted afterwards. The combined count is used only for the
 * PictureCount key.
 */
using System;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.Log;
namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com
{
    public class WpsParseParamOfFormatPictureCom : AbstractFindParseParam
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            Word._Document wordDoc = obj as Word._Document;
            if (wordDoc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfFormatPictureCom", "不是要求的WPS._Document类型");
            }

            KsWpsPictureEnu propKeyEnu = KsWpsPictureEnu.NotSupport;
            try
            {
                // The parse ignores case, so "wrapformat" matches WrapFormat; a key that does not
                // parse throws and is caught below.
                propKeyEnu = (KsWpsPictureEnu)Enum.Parse(typeof(KsWpsPictureEnu), OpvbKey.PropKey, true);
            }
            catch
            {
                propKeyEnu = KsWpsPictureEnu.NotSupport;
            }
            ///解析规则
            KsAnswerOfString ksAswStr = new KsAnswerOfString();
            if (propKeyEnu == KsWpsPictureEnu.NotSupport)
            {
                ksAswStr.ErrInfo = "不支持的属性类型！";
                return ksAswStr;
            }
            // picc counts floating and inline pictures together, e.g. two floating plus one inline
            // gives 3.
            int picc = 0;
            //处理所有Shap中的图
            foreach (Word.Shape shape in wordDoc.Shapes)
            {
                // Shapes of any other type are skipped and neither counted nor listed.
                if (shape.Type == Office.MsoShapeType.msoPicture)
                {
                    //InlineShape图形是另一内容
                    picc += 1;
                    //属性类型判断
                    if (propKeyEnu == KsWpsPictureEnu.WrapFormat)//环绕方式
                    {
                        // Each entry is name, underscore, value, then "|", so two pictures give
                        // "A_x|B_y|" with a trailing separator.
                        ksAswStr.KsAnswerTxt += shape.Name + "_" + shape.WrapFormat.Type.ToString() + "|";
                    }
                    else if (propKeyEnu == KsWpsPictureEnu.ReflectionType)//反映类型
                    {
                        ksAswStr.KsAnswerTxt += shape.Name + "_" + shape.Reflection.Type.ToString() + "|";
                    }
                    else if (propKeyEnu == KsWpsPictureEnu.PictureName)
                    {
                        ksAswStr.KsAnswerTxt += shape.Name + "|";
                    }
                }

            }
            //处理所有的InlineShape中的图片
            foreach (Word.InlineShape inlineShape in wordDoc.InlineShapes)//pic图形是作为另一内容
            {
                if (inlineShape.Type == Word.WdInlineShapeType.wdInlineShapePicture)
                {
                    picc += 1;
                }
            }
            // The assignment replaces the text rather than appending; for PictureCount the shape
            // loop added nothing, so the answer is just the number.
            if(propKeyEnu == KsWpsPictureEnu.PictureCount)
            {
                ksAswStr.KsAnswerTxt = picc.ToString();
            }

            return ksAswStr;
        }
    }
}
