/*
 * Resolves one shape on slide SlideNum of a COM presentation and returns one of its properties as
 * text. For keys whose enum name ends in "ByFind", it takes the first shape, in Shapes order,
 * whose text frame contains Find. Other keys take the shape at the 1-based index ShapeNum. The key
 * parse, the slide check and the shape lookup each stop with an ErrInfo answer on failure, so only
 * a found shape reaches the property switch.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 读取第 SlideNum 张幻灯片上第 ShapeNum 个形状（…ByFind 属性为文字含 Find 的第一个形状）的位置、大小、类型、线条、填充与文字。
    /// </summary>
    public class PptParseParamOfShapeCom : AbstractPptParseParamOfShape
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Presentation pres = obj as _Presentation;
            if (pres == null)
                throw new IllegalMarkParamException("PptParseParamOfShapeCom", "不是要求的MSPowerPoint._Presentation类型！");
            PptShapeEnum prop = PptShapeEnum.NotSupport;
            try
            {
                // A failed or unknown key becomes NotSupport and is answered just below.
                prop = (PptShapeEnum)Enum.Parse(typeof(PptShapeEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = PptShapeEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == PptShapeEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            if (SlideNum < 1 || pres.Slides.Count < SlideNum)
            {
                answer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return answer;
            }
            dynamic shapes = pres.Slides[SlideNum].Shapes;
            dynamic shape = null;
            // The selection mode depends on the enum member's name. A member ending in ByFind
            // searches by text and ignores ShapeNum; any other member ignores Find.
            if (prop.ToString().EndsWith("ByFind"))
            {
                foreach (dynamic item in shapes)
                {
                    // Shapes without a text frame are skipped before TextFrame is read. An empty
                    // Find matches the first shape that has a text frame.
                    if (item.HasTextFrame == MsoTriState.msoTrue && Convert.ToString(item.TextFrame.TextRange.Text).Contains(Find))
                    {
                        shape = item;
                        break;
                    }
                }
            }
            else if (ShapeNum >= 1 && ShapeNum <= shapes.Count)
            {
                // ShapeNum outside 1..Count leaves shape null, which gives the not-found error
                // below instead of a COM index error.
                shape = shapes[ShapeNum];
            }
            if (shape == null)
            {
                answer.ErrInfo = "未找到指定的形状！";
                return answer;
            }
            // AutoShapeType and PresetTextured share a case with their ByFind twins, so both
            // selection modes read the same value. A parsed key with no case here leaves
            // KsAnswerTxt unset and ErrInfo empty.
            switch (prop)
            {
                case PptShapeEnum.ShapeLeft:
                    answer.KsAnswerTxt = Convert.ToString(shape.Left);
                    break;
                case PptShapeEnum.ShapeTop:
                    answer.KsAnswerTxt = Convert.ToString(shape.Top);
                    break;
                case PptShapeEnum.ShapeWidth:
                    answer.KsAnswerTxt = Convert.ToString(shape.Width);
                    break;
                case PptShapeEnum.ShapeHeight:
                    answer.KsAnswerTxt = Convert.ToString(shape.Height);
                    break;
                case PptShapeEnum.AutoShapeType:
                case PptShapeEnum.AutoShapeTypeByFind:
                    answer.KsAnswerTxt = Convert.ToString(shape.AutoShapeType);
                    break;
                case PptShapeEnum.Line_Weight:
                    answer.KsAnswerTxt = Convert.ToString(shape.Line.Weight);
                    break;
                case PptShapeEnum.Shape_FillType:
                    answer.KsAnswerTxt = Convert.ToString(shape.Fill.Type);
                    break;
                case PptShapeEnum.Shape_Fill_TextureType:
                    answer.KsAnswerTxt = Convert.ToString(shape.Fill.TextureType);
                    break;
                case PptShapeEnum.Shape_Fill_PresetTextured:
                case PptShapeEnum.Shape_Fill_PresetTexturedByFind:
                    answer.KsAnswerTxt = Convert.ToString(shape.Fill.PresetTexture);
                    break;
                case PptShapeEnum.ShapeGradientTypeByFind:
                    answer.KsAnswerTxt = Convert.ToString(shape.Fill.PresetGradientType);
                    break;
                case PptShapeEnum.ShapeFill_BackColorByFind:
                    answer.KsAnswerTxt = Convert.ToString(shape.Fill.BackColor.RGB);
                    break;
                case PptShapeEnum.Shape_Text:
                case PptShapeEnum.Shape_Text_All:
                    // Shape_Text and Shape_Text_All read the same whole text range. A shape
                    // without a text frame gives "", not an error.
                    answer.KsAnswerTxt = shape.HasTextFrame == MsoTriState.msoTrue ? Convert.ToString(shape.TextFrame.TextRange.Text) : "";
                    break;
            }
            return answer;
        }
    }
}
