/*
 * Turns one shape into answer text and is called once per shape with the same KsAnswerOfString and
 * an isEndCircle flag. Listing keys (fill color, size in centimetres, canvas item names) append a
 * value and '|' to what earlier shapes left. Matching keys replace the whole text with one value
 * and set isEndCircle when a shape qualifies. A shape that does not qualify leaves the text as it
 * was.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public partial class WordParseParamOfShapeCom
    {
        /// <summary>
        /// 读取一个图形的属性：逐个图形的结果以 '|' 追加到 ks；按 Find 匹配的属性找到后置 isEndCircle 结束查找。
        /// </summary>
        private KsAnswerOfString GetRes(WordShapeEnu eType, ShapeRange shape, KsAnswerOfString ks, ref bool isEndCircle)
        {
            // A null answer starts as "". The same ks object is updated and returned.
            string txt = ks.KsAnswerTxt ?? "";
            switch (eType)
            {
                case WordShapeEnu.FillForeColor:
                    txt += shape.Fill.ForeColor.RGB + "|";
                    break;
                case WordShapeEnu.ShapeWidth_CM:
                    // Points are converted to centimetres by MsOfficeConvert.PToCm, so two shapes
                    // give "w1|w2|".
                    txt += MsOfficeConvert.PToCm(shape.Width) + "|";
                    break;
                case WordShapeEnu.ShapeHeight_CM:
                    txt += MsOfficeConvert.PToCm(shape.Height) + "|";
                    break;
                case WordShapeEnu.AutoShapeType_LineDashStyle:
                case WordShapeEnu.AutoShapeType_FillForeColor:
                    // Find 为自选图形类型名，如 msoShapeOval。
                    if (Convert.ToString(shape.AutoShapeType) == Find)
                    {
                        // On a match, whatever earlier shapes appended is discarded and replaced
                        // by this single value.
                        txt = eType == WordShapeEnu.AutoShapeType_LineDashStyle ? Convert.ToString(shape.Line.DashStyle) : Convert.ToString(shape.Fill.ForeColor.RGB);
                        isEndCircle = true;
                    }
                    break;
                case WordShapeEnu.EndArrowheadStyle_LineForeColor:
                    if (Convert.ToString(shape.Line.EndArrowheadStyle) == Find)
                    {
                        txt = Convert.ToString(shape.Line.ForeColor.RGB);
                        isEndCircle = true;
                    }
                    break;
                case WordShapeEnu.IsCanvasContainsItems:
                    // Only a canvas holding at least one item counts; an empty canvas changes
                    // nothing.
                    if (shape.Type == MsoShapeType.msoCanvas && shape.CanvasItems.Count > 0)
                    {
                        txt = "true";
                        isEndCircle = true;
                    }
                    break;
                case WordShapeEnu.GetAllCanvasItemsName:
                case WordShapeEnu.IsCanvasItemsContainText:
                    if (shape.Type == MsoShapeType.msoCanvas)
                    {
                        foreach (dynamic item in shape.CanvasItems)
                        {
                            // Names from every canvas are appended, and isEndCircle is never set
                            // for this key.
                            if (eType == WordShapeEnu.GetAllCanvasItemsName)
                                txt += item.Name + "|";
                            else if (item.TextFrame.HasText != 0 && Convert.ToString(item.TextFrame.TextRange.Text).Contains(Find))
                            {
                                txt = "true";
                                isEndCircle = true;
                                break;
                            }
                        }
                    }
                    break;
                case WordShapeEnu.IsDocContainShapeOfMsoLine:
                    // The first line shape found turns the answer into "true".
                    if (shape.Type == MsoShapeType.msoLine)
                    {
                        txt = "true";
                        isEndCircle = true;
                    }
                    break;
            }
            ks.KsAnswerTxt = txt;
            return ks;
        }
    }
}
