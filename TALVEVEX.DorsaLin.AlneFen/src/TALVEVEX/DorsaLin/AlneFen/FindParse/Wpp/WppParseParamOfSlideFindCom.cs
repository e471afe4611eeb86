/*
 * Reads one property from a PowerPoint presentation and returns it as a KsAnswerOfString for
 * scoring. WppParseScoringOfSlideFind fills SlideNum, TextFrame, Find, PicFrame, the Define fields
 * and OpvbKey from a rule element, and GetKsAnswer is then called with the open presentation.
 * GetKsAnswer turns OpvbKey.PropKey into a KsWppSlideFindEnum and takes one of four paths: whether
 * the slide exists, a text search through ParaFindText, text formatting of a chosen or searched
 * shape, or size, position and picture checks on the shape at a relative position. Most misses go
 * into ErrInfo or KsAnswerDescription instead of an exception, but a non-presentation argument
 * throws.
 */
using System;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp
{
    public class WppParseParamOfSlideFindCom : AbstractFindParseParam
    {
        /// <summary>
        /// 幻灯片编号
        /// </summary>
        private int _slideNum;
        /// <summary>
        /// 文本框编号
        /// </summary>
        private int _textFrame;
        /// <summary>
        /// 查找字符串
        /// </summary>
        private string _find;
        /// <summary>
        /// 图形对象序号
        /// </summary>
        private int _picFrame;

        /// <summary>
        /// Logger used only for Debug traces when GetKsAnswer cannot find the requested slide,
        /// shape or value.
        /// </summary>
        private TALVEVEX.DorsaLin.Log.ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp.WppParseParamOfSlideFindCom");

        /// <summary>
        /// Each position starts at 1, meaning the first slide, the first shape for text and the
        /// first shape for the picture checks, until the parser overwrites them.
        /// </summary>
        public WppParseParamOfSlideFindCom()
        {
            SlideNum = 1;
            TextFrame = 1;
            PicFrame = 1;
        }
        #region IFindParseParam 成员
        /// <summary>
        /// 幻灯片编号
        /// </summary>
        public int SlideNum
        {
            get { return _slideNum; }
            set { _slideNum = value; }
        }
        /// <summary>
        /// 文本框编号
        /// </summary>
        public int TextFrame
        {
            // A value of -1 selects every shape on the slide: IsExistsText tests each shape, and
            // the formatting path searches for the first shape whose text contains Find.
            get { return _textFrame; }
            set { _textFrame = value; }
        }
        /// <summary>
        /// 查找字符串
        /// </summary>
        public string Find
        {
            get { return _find; }
            set { _find = value; }
        }
        /// <summary>
        /// 图形对象序号
        /// </summary>
        public int PicFrame
        {
            // A 1-based position counted over all shapes on the slide in collection order, not
            // over pictures alone.
            get { return _picFrame; }
            set { _picFrame = value; }
        }
        /// <summary>
        /// 从Com组件的文档中获得构建KsAnswerOfString的各项数值
        /// </summary>
        /// <param name="obj">PowerPoint._Presentation 这样的类型</param>
        /// <returns>KsAnswerOfString</returns>
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The argument must be an open PowerPoint presentation; any other object throws
            // IllegalMarkParamException before any lookup.
            PowerPoint._Presentation objDoc = obj as PowerPoint._Presentation;
            if (objDoc == null)
            {
                throw new CommonUtils.IllegalMarkParamException("WppParseParamOfSlideFindCom", "不是要求的WPP._Presentation类型！");
            }
            KsWppSlideFindEnum propKey = KsWppSlideFindEnum.NotSupport;
            try
            {
                // PropKey is matched to the enum names ignoring case, so "slideexist" selects
                // SlideExist. An unknown or null key throws inside Parse and falls back to
                // NotSupport.
                propKey = (KsWppSlideFindEnum)Enum.Parse(typeof(KsWppSlideFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propKey = KsWppSlideFindEnum.NotSupport;
            }
            KsAnswerOfString ksanswer = new KsAnswerOfString();
            // Unsupported keys return at once with only ErrInfo set.
            if (propKey == KsWppSlideFindEnum.NotSupport)
            {
                ksanswer.ErrInfo = "不支持的属性类型！";
                return ksanswer;
            }
            // This guard keeps SlideNum within the slide count for every later branch. For
            // SlideExist a short presentation is a valid answer of "false". For other keys it is
            // an error, and the description names the slide, for example SlideNum 5 in a file with
            // 3 slides.
            if (objDoc.Slides.Count < SlideNum)
            {
                if (propKey == KsWppSlideFindEnum.SlideExist)
                {
                    ksanswer.KsAnswerTxt = "false";
                }
                else
                {
                    ksanswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    ksanswer.KsAnswerDescription = "指定的第" + SlideNum + "张幻灯片在文档中未找到。";
                }
                return ksanswer;
            }
            // SlideNum passed the guard above, so the slide exists.
            if (propKey == KsWppSlideFindEnum.SlideExist)
            {
                ksanswer.ErrInfo = "";
                ksanswer.KsAnswerTxt = "true";

            }
            else if (propKey == KsWppSlideFindEnum.IsExistsText)
            {
                // Walks shape indexes 1 to Count and tests the shape at TextFrame, or every shape
                // when TextFrame is -1. KsAnswerTxt holds the result for the last shape tested, so
                // with -1 it ends "true" at the first match, or "false" if no shape matched. If
                // TextFrame is past the last shape, no shape is tested and KsAnswerTxt is never
                // assigned.
                string errorinfo = string.Empty;
                for (int tpos = 1; tpos <= objDoc.Slides[SlideNum].Shapes.Count; tpos++)
                {
                    if (tpos == TextFrame || TextFrame == -1)
                    {
                        // The loop index is passed as ParaFindText's frame number, so each call
                        // reads exactly one shape.
                        string ks = ParaFindText(objDoc, SlideNum, tpos, out errorinfo);
                        if (!string.IsNullOrEmpty(errorinfo))
                        {
                            ksanswer.ErrInfo = errorinfo;
                            continue;
                        }
                        bool wasfind = false;
                        // A Define1 of "All" (trimmed, any case) requires the shape's whole text
                        // to equal Find exactly; any other value uses
                        // StringCompareUtils.IsContainsString for a partial match.
                        if (Define1.Trim().Equals("All", StringComparison.OrdinalIgnoreCase))
                        {
                            wasfind = Equals(ks, Find);
                        }
                        else
                        {//模糊查找
                            wasfind = CommonUtils.StringCompareUtils.IsContainsString(ks, Find);
                        }
                        ksanswer.KsAnswerTxt = wasfind ? "true" : "false";
                        if (wasfind)
                            break;
                    }
                }
            }
            else if (propKey == KsWppSlideFindEnum.Font || propKey == KsWppSlideFindEnum.FontFarEast || propKey == KsWppSlideFindEnum.SlidePartFontName
                || propKey == KsWppSlideFindEnum.SlidePartFontFarEast || propKey == KsWppSlideFindEnum.Points || propKey == KsWppSlideFindEnum.Bold
                || propKey == KsWppSlideFindEnum.SlidePartFontBold || propKey == KsWppSlideFindEnum.Color || propKey == KsWppSlideFindEnum.SlideParaIndentLevel
                || propKey == KsWppSlideFindEnum.NumberStyle || propKey == KsWppSlideFindEnum.Alignment//wps专有
                )
            {
                if (objDoc.Slides.Count < SlideNum)
                {
                    ksanswer.KsAnswerDescription = "考生幻灯片个数小于指定的参数！";
                    return ksanswer;
                }
                PowerPoint.Slide objSlide = objDoc.Slides[SlideNum] as PowerPoint.Slide;
                // A TextFrame past the last shape returns with no answer text and no message.
                if (objSlide.Shapes.Count < TextFrame)
                {
                    return ksanswer;
                }
                PowerPoint.Shape objShape = null;
                // With -1, the first shape whose text contains Find ignoring case becomes the
                // target; for example, Find "abc" selects a box that reads "xxABCyy".
                if (TextFrame == -1)
                { //查找所有的区域
                    foreach (PowerPoint.Shape qs in objSlide.Shapes)
                    {
                        string content = "";
                        if (qs.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (qs.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {//文本框
                                content = qs.TextFrame.TextRange.Text;
                                if (content.IndexOf(Find, StringComparison.OrdinalIgnoreCase) > -1)
                                {
                                    objShape = qs;
                                    break;
                                }
                            }
                            else if (qs.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {//表格
                                int numOfCol = qs.Table.Columns.Count;
                                int numOfRow = qs.Table.Rows.Count;
                                for (int a = 0; a < numOfRow; a++)
                                {
                                    for (int b = 0; b < numOfCol; b++)
                                    {
                                        if (qs.Table.Cell(a, b).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            if (qs.Table.Cell(a, b).Shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                content = qs.Table.Cell(a, b).Shape.TextFrame.TextRange.Text;
                                                if (content.IndexOf(Find, StringComparison.OrdinalIgnoreCase) > -1)
                                                {
                                                    objShape = qs;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An explicit index takes that shape directly, whatever its type.
                    objShape = objSlide.Shapes[TextFrame];
                }
                string result = "";
                // No shape matched the search, so the description names the slide and the search
                // text and nothing else is read.
                if (objShape == null)
                {
                    ksanswer.KsAnswerDescription = string.Format("在第{0}张幻灯片中未找到指定的'{1}'", SlideNum, Find);
                    log.Debug(ksanswer.KsAnswerDescription);
                    return ksanswer;
                }
                // A shape without a text frame leaves result empty and falls through to the "not
                // found" description below.
                if (objShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // Font, FontFarEast, Points, Bold and Color read the shape's whole text range.
                    // The SlidePart keys first narrow to the run returned by TextRange.Find(Find).
                    if (propKey == KsWppSlideFindEnum.Font)
                    {
                        result = objShape.TextFrame.TextRange.Font.Name;
                    }
                    else if (propKey == KsWppSlideFindEnum.SlidePartFontName)
                    {
                        result = objShape.TextFrame.TextRange.Find(Find).Font.Name;
                    }
                    else if (propKey == KsWppSlideFindEnum.SlidePartFontBold)
                    {
                        result = objShape.TextFrame.TextRange.Find(Find).Font.Bold.Equals(Office.MsoTriState.msoTrue) ? "true" : "false";
                    }
                    else if (propKey == KsWppSlideFindEnum.FontFarEast)
                    {
                        result = objShape.TextFrame.TextRange.Font.NameFarEast;
                    }
                    else if (propKey == KsWppSlideFindEnum.SlidePartFontFarEast)
                    {
                        result = objShape.TextFrame.TextRange.Find(Find).Font.NameFarEast;
                    }
                    else if (propKey == KsWppSlideFindEnum.Points)
                    {
                        result = objShape.TextFrame.TextRange.Font.Size.ToString();
                    }
                    else if (propKey == KsWppSlideFindEnum.Bold)
                    {
                        // Tri-state flags become "true" only for msoTrue; a false or mixed state
                        // gives "false".
                        result = objShape.TextFrame.TextRange.Font.Bold.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                    }
                    else if (propKey == KsWppSlideFindEnum.Color)
                    {
                        // The colour is returned as the packed RGB integer in text form.
                        result = objShape.TextFrame.TextRange.Font.Color.RGB.ToString();
                    }
                    else if (propKey == KsWppSlideFindEnum.SlideParaIndentLevel)
                    {
                        // This key and the two below search with Find lowercased, not with Find as
                        // given.
                        result = objShape.TextFrame.TextRange.Find(Find.ToLower()).Paragraphs(-1, -1).IndentLevel.ToString();
                    }
                    else if (propKey == KsWppSlideFindEnum.NumberStyle)
                    {
                        // Only a numbered bullet yields a result, the integer value of its
                        // numbered style. Any other bullet type sets ErrInfo and leaves result
                        // empty.
                        if (Convert.ToInt32(objShape.TextFrame.TextRange.Find(Find.ToLower()).ParagraphFormat.Bullet.Type) == (int)PowerPoint.PpBulletType.ppBulletNumbered)
                        {
                            result = Convert.ToInt32(objShape.TextFrame.TextRange.Find(Find.ToLower()).ParagraphFormat.Bullet.Style).ToString();
                        }
                        else
                        {
                            ksanswer.ErrInfo = "未设置项目符号列表";
                        }
                    }
                    else if (propKey == KsWppSlideFindEnum.Alignment)
                    {
                        // The alignment is returned as the integer value of the paragraph
                        // alignment enum.
                        result = Convert.ToInt32(objShape.TextFrame.TextRange.Find(Find.ToLower()).ParagraphFormat.Alignment).ToString();
                    }
                }
                // An empty result, including one from a shape without text, is reported only
                // through KsAnswerDescription, and KsAnswerTxt stays unset.
                if (string.IsNullOrEmpty(result))
                {
                    ksanswer.KsAnswerDescription = string.Format("在第{0}张幻灯片中的第{1}个框中未找到指定的{2}", SlideNum, TextFrame, Find);
                    log.Debug(ksanswer.KsAnswerDescription);
                }
                else
                {
                    ksanswer.KsAnswerTxt = result;
                }
            }
            else if (propKey == KsWppSlideFindEnum.ShapeHeight || propKey == KsWppSlideFindEnum.ShapeLeft
                || propKey == KsWppSlideFindEnum.ShapeTop || propKey == KsWppSlideFindEnum.ShapeLockAspectRatio
                || propKey == KsWppSlideFindEnum.PicFrameExist//wps关键字
                )
            {

                // SlideNum was checked against the slide count above, so this index is valid.
                PowerPoint.Slide objSlide = objDoc.Slides[SlideNum];

                int objCount = objSlide.Shapes.Count;
                log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片的图形数量为：'" + objCount.ToString() + "'");
                // PicFrame counts all shapes, so a slide with 3 shapes accepts PicFrame 1 to 3; a
                // larger value returns with ErrInfo.
                if (PicFrame > objCount)
                {
                    ksanswer.ErrInfo = "未在指定的位置找到图形！";
                    log.Debug(ksanswer.ErrInfo);
                    return ksanswer;
                }
                string result = "";
                //这里的序号是相对位置
                int picIndex = 1;
                PowerPoint.Shape objShape = null;
                // Counts shapes in collection order until picIndex reaches PicFrame. For example,
                // PicFrame 2 reads the second shape even when the first one is a picture.
                foreach (PowerPoint.Shape qs in objSlide.Shapes)
                {
                    objShape = qs;
                    if (picIndex == PicFrame)
                    {
                        // A shape counts as a picture if it is a picture or a linked picture, or a
                        // placeholder that holds one; every other shape gives "false". Height,
                        // Left and Top come from Office in points and are converted by
                        // ScoringConst.PointsToCm_Mm_Inch.
                        if (propKey == KsWppSlideFindEnum.PicFrameExist)
                        {
                            result = "false";
                            if (objShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || objShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                            {
                                result = "true";
                            }
                            else if (objShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                            {// 占位符
                                if (objShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture || objShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                                {
                                    result = "true";
                                }
                            }
                        }
                        else if (propKey == KsWppSlideFindEnum.ShapeHeight)
                        {
                            //厘米
                            result = ScoringConst.PointsToCm_Mm_Inch(objShape.Height, "厘米").ToString();
                        }
                        else if (propKey == KsWppSlideFindEnum.ShapeLeft)
                        {
                            //厘米
                            result = ScoringConst.PointsToCm_Mm_Inch(objShape.Left, "厘米").ToString();
                        }
                        else if (propKey == KsWppSlideFindEnum.ShapeTop)
                        {
                            //厘米
                            result = ScoringConst.PointsToCm_Mm_Inch(objShape.Top, "厘米").ToString();
                        }
                        else if (propKey == KsWppSlideFindEnum.ShapeLockAspectRatio)
                        {
                            // The aspect-ratio lock becomes "true" only for msoTrue.
                            result = objShape.LockAspectRatio.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                        }
                        // The break stops the walk at the target, so shapes after it are never
                        // read.
                        break;
                    }
                    picIndex++;
                }

                // An empty result, for example when PicFrame is 0 or negative so that no position
                // matches, is reported through KsAnswerDescription.
                if (string.IsNullOrEmpty(result))
                {
                    ksanswer.KsAnswerDescription = "在第" + SlideNum + "张幻灯片中未找到第" + PicFrame + "个图形。";
                    log.Debug(ksanswer.KsAnswerDescription);
                }
                else
                {
                    ksanswer.KsAnswerTxt = result;
                }
            }
            return ksanswer;
        }


        #region 函数定义...
        /// <summary>
        /// Collects the text of one shape. A text frame's text is appended as it is, and each table
        /// cell with text is appended followed by a line break. The SlideNum and TextFrame
        /// parameters hide the properties of the same names, so the caller's values are the ones
        /// used. msg is set only when the slide number is past the end. A missing shape, or one
        /// without a text frame, returns an empty string and leaves msg empty.
        /// </summary>
        private string ParaFindText(PowerPoint._Presentation objPres, int SlideNum, int TextFrame, out string msg)
        {
            System.Text.StringBuilder fileCount = new System.Text.StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            PowerPoint.Slide objSlide = objPres.Slides[SlideNum] as PowerPoint.Slide;
            if (objSlide.Shapes.Count < TextFrame)
            {
                return string.Empty;
            }
            if (objSlide.Shapes[TextFrame].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (objSlide.Shapes[TextFrame].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {//文本框
                    string content = objSlide.Shapes[TextFrame].TextFrame.TextRange.Text;
                    fileCount.Append(content);
                }
                if (objSlide.Shapes[TextFrame].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    int numOfCol = objSlide.Shapes[TextFrame].Table.Columns.Count;
                    int numOfRow = objSlide.Shapes[TextFrame].Table.Rows.Count;
                    for (int a = 0; a < numOfRow; a++)
                    {
                        for (int b = 0; b < numOfCol; b++)
                        {
                            if (objSlide.Shapes[TextFrame].Table.Cell(a, b).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                if (objSlide.Shapes[TextFrame].Table.Cell(a, b).Shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    string content = objSlide.Shapes[TextFrame].Table.Cell(a, b).Shape.TextFrame.TextRange.Text;
                                    fileCount.AppendLine(content);
                                }
                            }
                        }
                    }
                }
            }
            return fileCount.ToString();
        }
        private bool IsFormatDate(string dateSrc)
        {
            //n年n月n日
            if (string.IsNullOrEmpty(dateSrc))
            {
                return false;
            }
            string yearSpe = "年";
            string monthSpe = "月";
            string daySpe = "日";
            int minLen = 9;
            if (dateSrc.Length < minLen)
            {
                return false;
            }
            int pos1 = dateSrc.IndexOf(yearSpe);
            if (pos1 == -1)
            {
                return false;
            }
            int pos2 = dateSrc.IndexOf(monthSpe, pos1);
            if (pos2 == -1)
            {
                return false;
            }
            string dataMon = dateSrc.Substring(pos1 + 1, pos2 - pos1 - 1);
            int pos3 = dateSrc.IndexOf(daySpe, pos2);
            if (pos3 == -1)
            {
                return false;
            }
            string dataDay = dateSrc.Substring(pos2 + 1, pos3 - pos2 - 1);
            if (IsNumeric(dataMon) && IsNumeric(dataDay))
            {
                return true;
            }
            return false;
        }
        private bool IsNumeric(string s)
        {
            int o;
            return int.TryParse(s, out o);
        }
        #endregion
        #endregion
    }
}
