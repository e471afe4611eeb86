/*
 * Answers one question about pictures on slide SlideNum of a COM PowerPoint presentation, with the
 * question chosen by parsing OpvbKey.PropKey as PptShapePicExistEnum. Per-picture properties
 * locate the PicFrame-th picture, counting top-level shapes in order and one level into groups,
 * then GetRetResult writes that picture's value. The other kinds scan every picture: whether any
 * top-level picture exists, how many share the most common Top, the largest set of equally spaced
 * pictures, and whether one picture's left margin equals another's right margin. GetPictureMargin
 * recursively collects positions and widths from nested groups. Failures return early through
 * ErrInfo, and a wrong input type throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// (完成)实现从MSPowerPoint._Presentation对象中，获取指定位置（按获取的对象的排列顺序编号，从编号1开始）的图形是否存在，True表示存在，False表示不存在，存在和不存在都是正常的赋值
    /// 参考资料：http://msdn.microsoft.com/zh-cn/library/office/aa219379(v=office.11)
    /// </summary>
    public class PptParseParamOfShapePicExistCom : AbstractPptParseParamOfShapePicExist
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("PptParseParamOfShapePicExistCom");
        /// <summary>
        /// 已知OpenXml SDK中的True，False代表true,false
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            MSPowerPoint._Presentation pp = obj as MSPowerPoint._Presentation;
            if (pp == null)
            {
                log.Fatal("不是要求的MSPowerPoint._Presentation类型");
                throw new IllegalMarkParamException("PptParseParamOfShapePicExistCom", "不是要求的MSPowerPoint._Presentation类型！");
            }
            log.Debug("解析参数：'PropKey" + this.OpvbKey.PropKey + "';SlideNum=" + SlideNum + "';'PicFrame=" + PicFrame + "'");
            PptShapePicExistEnum pptEnu = PptShapePicExistEnum.NotSupport;
            try
            {
                // Parsing ignores case; an unknown or null PropKey becomes NotSupport and ends the
                // call with an error answer.
                pptEnu = (PptShapePicExistEnum)Enum.Parse(typeof(PptShapePicExistEnum), this.OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                log.Warning(this.OpvbKey.PropKey + "未成功转换成PptShapePicExistEnum枚举！");
                pptEnu = PptShapePicExistEnum.NotSupport;
            }
            KsAnswerOfString ksRes = new KsAnswerOfString();
            if (pptEnu == PptShapePicExistEnum.NotSupport)
            {
                ksRes.ErrInfo = "不支持的属性类型！";
                return ksRes;
            }
            int slideCount = pp.Slides.Count;
            log.Debug("考生作答指定的第" + SlideNum + "个幻灯片,考生作答的幻灯片数量为：'" + slideCount + "'");
            // This only rejects numbers above the slide count; the COM Slides collection is
            // indexed from 1.
            if (slideCount < SlideNum)
            {
                ksRes.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksRes;
            }
            MSPowerPoint.Slide currSheet = pp.Slides[SlideNum];
            // The count includes group shapes themselves plus their direct members. For example,
            // three top-level shapes, one of them a group of four, give 3 + 4 = 7. Members of
            // nested groups are not added.
            int shapeCount = currSheet.Shapes.Count;
            foreach (object topItem in currSheet.Shapes)
            {
                MSPowerPoint.Shape topShape = (MSPowerPoint.Shape)topItem;
                if (topShape.Type == MsoShapeType.msoGroup)
                {
                    shapeCount += topShape.GroupItems.Count;
                }
            }
            log.Debug("考生作答指定的第" + SlideNum + "个幻灯片的图形数量为：'" + shapeCount + "'");
            // This compares PicFrame against all shapes, including group members, not just pictures, so it only rejects
            // numbers that cannot possibly match; a slide with fewer pictures than PicFrame falls
            // through to the "not found" description below.
            if (PicFrame > shapeCount)
            {
                ksRes.ErrInfo = "未在指定的位置找到图形！";
                log.Debug(ksRes.ErrInfo);
                return ksRes;
            }
            if (pptEnu == PptShapePicExistEnum.PicSize
                || pptEnu == PptShapePicExistEnum.IsLockAspectRatio
                || pptEnu == PptShapePicExistEnum.PicWidth
                || pptEnu == PptShapePicExistEnum.PicHeight
                || pptEnu == PptShapePicExistEnum.PicAnimationEffect
                || pptEnu == PptShapePicExistEnum.PicStyle
                || pptEnu == PptShapePicExistEnum.PicAnimateStart
                || pptEnu == PptShapePicExistEnum.PicZOrderPosition
                || pptEnu == PptShapePicExistEnum.PicAngleOfRotation
                || pptEnu == PptShapePicExistEnum.PicEffects_Reflection
                || pptEnu == PptShapePicExistEnum.PicTop
                || pptEnu == PptShapePicExistEnum.PicEffects_Bevel_BevelBottomType
                || pptEnu == PptShapePicExistEnum.PicEffects_Bevel_BevelTopType)
            {
                // Numbers pictures in slide order, giving group members the position of their
                // group. For shapes [picture, group{text box, picture}, picture] the pictures are
                // numbered 1, 2 and 3. Only one group level is searched here.
                int currPicCount = 0;
                MSPowerPoint.Shape shape;
                foreach (object item in currSheet.Shapes)
                {
                    shape = (MSPowerPoint.Shape)item;
                    // A shape counts as a picture if it is an embedded or linked picture, or a
                    // placeholder holding one. The same test is used in every branch below.
                    if (shape.Type == MsoShapeType.msoPicture
                        || shape.Type == MsoShapeType.msoLinkedPicture
                        || (shape.Type == MsoShapeType.msoPlaceholder
                                  && (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                      || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                    {
                        currPicCount++;
                        // A PicFrame of zero or less selects the first picture found.
                        if (currPicCount == PicFrame || PicFrame <= 0)
                        {
                            GetRetResult(pptEnu, ksRes, currSheet, shape);
                            return ksRes;
                        }
                    }
                    else if (shape.Type == MsoShapeType.msoGroup)
                    {
                        //解析幻灯片，返回幻灯片的组合对象
                        //查找组合对象中的图形
                        MSPowerPoint.Shape itemInGroup;
                        foreach (object itemGroup in shape.GroupItems)
                        {
                            itemInGroup = (MSPowerPoint.Shape)itemGroup;
                            if (itemInGroup.Type == MsoShapeType.msoPicture
                                || itemInGroup.Type == MsoShapeType.msoLinkedPicture
                                || (itemInGroup.Type == MsoShapeType.msoPlaceholder
                                          && (itemInGroup.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                              || itemInGroup.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                            {
                                currPicCount++;
                                if (currPicCount == PicFrame || PicFrame <= 0)
                                {
                                    GetRetResult(pptEnu, ksRes, currSheet, itemInGroup);
                                    return ksRes;
                                }
                            }
                        }
                    }
                }
                // No picture carries the requested number, so only a description is set and
                // KsAnswerTxt stays empty.
                ksRes.KsAnswerDescription = "根据题目要求未找到正确的作答";
                return ksRes;
            }
            else if (pptEnu == PptShapePicExistEnum.PicIsExist)
            {
                MSPowerPoint.Shape shape;
                // Only top-level shapes are tested here, so a picture that exists only inside a
                // group gives "false".
                foreach (object item in currSheet.Shapes)
                {
                    shape = (MSPowerPoint.Shape)item;
                    if (shape.Type == MsoShapeType.msoPicture
                        || shape.Type == MsoShapeType.msoLinkedPicture
                        || (shape.Type == MsoShapeType.msoPlaceholder
                                  && (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                      || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))
                    {
                        ksRes.KsAnswerTxt = "true";
                        return ksRes;
                    }
                }
                ksRes.KsAnswerTxt = "false";
                return ksRes;
            }
            else if (pptEnu == PptShapePicExistEnum.PicAlignment_Top)
            {
                // Only lstPicMarginVal feeds the result; GetPictureMargin with type 1 adds each
                // nested picture's Top to it.
                List<float> lstPicMarginVal = new List<float>();
                List<float> lstPicWidth = new List<float>();
                //查找所有图片的坐标
                foreach (object item in currSheet.Shapes)
                {
                    MSPowerPoint.Shape shape = (MSPowerPoint.Shape)item;
                    if (shape.Type == MsoShapeType.msoPicture
                         || shape.Type == MsoShapeType.msoLinkedPicture)
                    {
                        lstPicMarginVal.Add(shape.Top);
                    }
                    else if (shape.Type == MsoShapeType.msoPlaceholder)
                    {
                        if (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                      || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)
                        {
                            lstPicMarginVal.Add(shape.Top);
                        }
                    }
                    else if (shape.Type == MsoShapeType.msoGroup)
                    {
                        //解析幻灯片，返回幻灯片的组合对象
                        //查找组合对象中的图形
                        foreach (object itemGroup in shape.GroupItems)
                        {
                            MSPowerPoint.Shape itemInGroup = (MSPowerPoint.Shape)itemGroup;
                            //get pic margin
                            lstPicMarginVal.AddRange(GetPictureMargin(itemInGroup, 1, ref lstPicWidth));
                        }
                    }

                }

                //统计最多的top
                Dictionary<float, int> dicTopandPicCount = new Dictionary<float, int>();
                // The first pass registers each distinct Top with 0 and the second adds one per
                // occurrence, so each key ends holding how many pictures share that exact Top.
                // Tops are compared exactly, with no tolerance.
                foreach (float item in lstPicMarginVal)
                {
                    float margin = (float)item;
                    if (!dicTopandPicCount.Keys.Contains(margin))
                    {
                        dicTopandPicCount.Add(margin, 0);
                    }
                }
                foreach (float item in lstPicMarginVal)
                {
                    float margin = (float)item;
                    if (dicTopandPicCount.Keys.Contains(margin))
                    {
                        dicTopandPicCount[margin] = dicTopandPicCount[margin] + 1;
                    }

                }

                // The answer is the largest group size. Tops of 10, 10 and 25 give "2", and a
                // slide with no pictures gives "0".
                int retMaxSameTopCount = 0;
                foreach (int item in dicTopandPicCount.Values)
                {
                    if (item > retMaxSameTopCount)
                    {
                        retMaxSameTopCount = item;
                    }
                }

                ksRes.KsAnswerTxt = retMaxSameTopCount.ToString();

                return ksRes;
            }
            else if (pptEnu == PptShapePicExistEnum.MaxEqualDistancePicCount)
            {
                List<float> lstPicMarginVal = new List<float>();
                // lstPicMarginVal and lstPicWidth grow together, one entry per picture including
                // nested ones, so index i in both refers to the same picture, which the gap
                // formula below relies on.
                List<float> lstPicWidth = new List<float>();
                //查找所有图片的left及width
                foreach (object item in currSheet.Shapes)
                {
                    MSPowerPoint.Shape shape = (MSPowerPoint.Shape)item;
                    if (shape.Type == MsoShapeType.msoPicture
                        || shape.Type == MsoShapeType.msoLinkedPicture)
                    {
                        lstPicMarginVal.Add(shape.Left);
                        lstPicWidth.Add(shape.Width);
                    }
                    else if (shape.Type == MsoShapeType.msoPlaceholder)
                    {
                        if (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                      || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)
                        {
                            lstPicMarginVal.Add(shape.Left);
                            lstPicWidth.Add(shape.Width);
                        }
                    }
                    else if (shape.Type == MsoShapeType.msoGroup)
                    {
                        //解析幻灯片，返回幻灯片的组合对象
                        //查找组合对象中的图形
                        foreach (object itemGroup in shape.GroupItems)
                        {
                            MSPowerPoint.Shape itemInGroup = (MSPowerPoint.Shape)itemGroup;
                            //get pic margin
                            lstPicMarginVal.AddRange(GetPictureMargin(itemInGroup, 3, ref lstPicWidth));
                        }
                    }
                }

                //生成任一两个图片的间距
                List<float> lstTwoPicMarginLeftDistance = new List<float>();
                //两两计算出距离，并排序
                for (int i = 0; i < lstPicMarginVal.Count; i++)
                {
                    // Every pair is measured, not just neighbours. The gap is the further
                    // picture's Left minus the nearer picture's Left and width, that is, the space
                    // between the nearer picture's right edge and the other's left edge.
                    for (int j = i + 1; j < lstPicMarginVal.Count; j++)
                    {
                        if (lstPicMarginVal[j] - lstPicMarginVal[i] > 0)
                        {
                            lstTwoPicMarginLeftDistance.Add(lstPicMarginVal[j] - lstPicMarginVal[i] - lstPicWidth[i]);
                        }
                        else
                        {
                            lstTwoPicMarginLeftDistance.Add(lstPicMarginVal[i] - lstPicMarginVal[j] - lstPicWidth[j]);
                        }
                    }
                }

                // Sorting lets each gap be compared only with the gaps after it. For pictures at
                // Left 0, 150 and 300, each 100 wide, the pair gaps are 50, 200 and 50, which sort
                // to [50, 50, 200].
                lstTwoPicMarginLeftDistance.Sort();
                //判断数组间的元素, abs差已经小于0.5则代表等间距
                int count = lstPicMarginVal.Count < 2 ? lstPicMarginVal.Count : 2;
                for (int m = 0; m < lstTwoPicMarginLeftDistance.Count; m++)
                {
                    int sameGaps = 1;
                    for (int n = m + 1; n < lstTwoPicMarginLeftDistance.Count; n++)
                    {
                        // Each gap within 0.5 points of gap m joins the run of equal gaps that
                        // starts at m; a run of k equal gaps spans k + 1 pictures.
                        if (lstTwoPicMarginLeftDistance[n] - lstTwoPicMarginLeftDistance[m] < 0.500)
                        {
                            sameGaps++;
                        }
                    }
                    // Continuing the example, m = 0 finds the second 50 within 0.5, so sameGaps is
                    // 2 and count becomes 3. Later values of m find fewer equal gaps, so the
                    // answer is "3".
                    if (sameGaps + 1 > count)
                    {
                        count = sameGaps + 1;
                    }
                }
                ksRes.KsAnswerTxt = count.ToString();
            }
            else if (pptEnu == PptShapePicExistEnum.IsExistTwoPicHaveThaSameDidFromLeftRigth)
            {
                List<float> lstPicLeft = new List<float>();
                List<float> lstPicWidth = new List<float>();
                List<float> lstEndtoRightPixel = new List<float>();
                //查找所有图片的left及width
                foreach (object item in currSheet.Shapes)
                {
                    MSPowerPoint.Shape shape = (MSPowerPoint.Shape)item;
                    if (shape.Type == MsoShapeType.msoPicture
                        || shape.Type == MsoShapeType.msoLinkedPicture)
                    {
                        lstPicLeft.Add(shape.Left);
                        lstPicWidth.Add(shape.Width);
                    }
                    else if (shape.Type == MsoShapeType.msoPlaceholder)
                    {
                        if (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                                      || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)
                        {
                            lstPicLeft.Add(shape.Left);
                            lstPicWidth.Add(shape.Width);
                        }
                    }
                    else if (shape.Type == MsoShapeType.msoGroup)
                    {
                        //解析幻灯片，返回幻灯片的组合对象
                        //查找组合对象中的图形
                        foreach (object itemGroup in shape.GroupItems)
                        {
                            MSPowerPoint.Shape itemInGroup = (MSPowerPoint.Shape)itemGroup;
                            //get pic margin
                            lstPicLeft.AddRange(GetPictureMargin(itemInGroup, 3, ref lstPicWidth));
                        }
                    }
                }

                // SlideWidth is in the same points as Left and Width, so slide width minus Left
                // minus Width is the picture's distance to the slide's right edge.
                float pageWidth = pp.PageSetup.SlideWidth;
                for (int i = 0; i < lstPicLeft.Count; i++)
                {
                    lstEndtoRightPixel.Add(pageWidth - lstPicLeft[i] - lstPicWidth[i]);
                }

                ksRes.KsAnswerTxt = "false";
                // Each picture's left margin is compared with every other picture's right margin
                // within 0.5 points. On a 720-wide slide, a picture at Left 50 and another at Left
                // 470, both 200 wide, give 720 − 470 − 200 = 50, which matches the first picture's
                // left margin, so the answer is "true". Once set to "true" the answer is never
                // reset, and fewer than two pictures leave it "false".
                for (int i = 0; i < lstPicLeft.Count; i++)
                {
                    for (int j = 0; j < lstEndtoRightPixel.Count; j++)
                    {
                        if (i == j)
                            continue;
                        else
                        {
                            if (Math.Abs(lstPicLeft[i] - lstEndtoRightPixel[j]) < 0.5)
                            {
                                ksRes.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }
                }

            }
            return ksRes;
        }
        // Get mathched pictures
        /// <summary>
        /// 获取所有图片的边距
        /// </summary>
        /// <param name="shape">图形</param>
        /// <param name="marginType">图形类型，从相应位置开始计算，相应位置Margin类型 1.TopMargin 2.BottomMargin 3.LeftMargin 4.RightMargin</param>
        /// <param name="lstWidth">边缘的值（长，宽或半径）</param>
        /// <returns>从相应位置开始计算的边距值list</returns>
        public List<float> GetPictureMargin(MSPowerPoint.Shape shape, int marginType, ref List<float> lstWidth)
        {
            // Only type 1 (Top) and type 3 (Left) set a value; any other type yields 0 for each
            // picture found.
            float marginVal = 0;
            switch (marginType)
            {
                case 1:
                    marginVal = shape.Top;
                    break;
                case 2:
                    break;
                case 3:
                    marginVal = shape.Left;
                    break;
                case 4:
                    break;
                default:
                    break;
            }
            List<float> lstPicMarginVal = new List<float>();

            // Each picture adds exactly one margin and one width, keeping the caller's two lists
            // index-aligned. Shapes that are neither pictures nor groups add nothing.
            if (shape.Type == MsoShapeType.msoPicture
                || shape.Type == MsoShapeType.msoLinkedPicture)
            {
                lstPicMarginVal.Add(marginVal);
                lstWidth.Add(shape.Width);
            }
            else if (shape.Type == MsoShapeType.msoPlaceholder)
            {
                if (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture
                              || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)
                {
                    lstPicMarginVal.Add(marginVal);
                    lstWidth.Add(shape.Width);
                }
            }
            else if (shape.Type == MsoShapeType.msoGroup)
            {
                //解析幻灯片，返回幻灯片的组合对象
                //查找组合对象中的图形
                foreach (object itemGroup in shape.GroupItems)
                {
                    MSPowerPoint.Shape itemInGroup = (MSPowerPoint.Shape)itemGroup;
                    // Recursion passes the same list by reference, so pictures at any nesting
                    // depth append their widths in the same order as their margins.
                    lstPicMarginVal.AddRange(GetPictureMargin(itemInGroup, marginType, ref lstWidth));
                }
            }

            return lstPicMarginVal;
        }

        /// <summary>
        /// 获取符合要求的结果
        /// </summary>
        /// <param name="pptEnum">枚举类型</param>
        /// <param name="ksResult">分值计算接口对象</param>
        /// <param name="slide">Slide对象</param>
        /// <param name="shape">图形</param>
        private void GetRetResult(PptShapePicExistEnum pptEnum, KsAnswerOfString ksResult, MSPowerPoint.Slide slide, MSPowerPoint.Shape shape)
        {
            if (pptEnum == PptShapePicExistEnum.IsLockAspectRatio)
            {
                // Any tri-state other than msoTrue, including mixed, is reported as "false".
                ksResult.KsAnswerTxt = shape.LockAspectRatio == MsoTriState.msoTrue ? "true" : "false";
                ksResult.KsAnswerDescription = "图片纵横比";
            }
            else if (pptEnum == PptShapePicExistEnum.PicWidth)
            {
                // COM reports sizes and positions in points; PointsToCm_Mm_Inch converts them with
                // the unit string shown, and the same conversion applies to height, top and size
                // below.
                ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicHeight)
            {
                ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicTop)
            {
                ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Top, "厘米").ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicSize)
            {
                // Gives width and height joined by "*", each converted separately.
                ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString() + "*" + ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString();
                ksResult.KsAnswerDescription = "图片尺寸 宽*高";
            }
            else if (pptEnum == PptShapePicExistEnum.PicAnimationEffect)
            {
                // The entry effect is only reported when animation is switched on; otherwise only
                // a description is set and KsAnswerTxt stays empty.
                if (shape.AnimationSettings.Animate == MsoTriState.msoTrue)
                {
                    ksResult.KsAnswerTxt = shape.AnimationSettings.EntryEffect.ToString();
                    ksResult.KsAnswerDescription = "动画效果名称";
                }
                else
                {
                    ksResult.KsAnswerDescription = "未设置动画效果.";
                }
            }
            else if (pptEnum == PptShapePicExistEnum.PicAnimateStart)
            {
                // Uses the first effect the main animation sequence holds for this shape; the
                // trigger type's enum name becomes the answer.
                MSPowerPoint.Effect effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                if (effect != null)
                {
                    ksResult.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                }
                else
                {
                    ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                }
            }
            else if (pptEnum == PptShapePicExistEnum.PicStyle)
            {
                // Reports the shape's AutoShapeType enum name.
                ksResult.KsAnswerTxt = shape.AutoShapeType.ToString();
                ksResult.KsAnswerDescription = "图片样式";
            }
            else if (pptEnum == PptShapePicExistEnum.PicZOrderPosition)
            {
                ksResult.KsAnswerTxt = shape.ZOrderPosition.ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicAngleOfRotation)
            {
                ksResult.KsAnswerTxt = (shape.Rotation).ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicEffects_Reflection)
            {
                // These values are enum names from the Office object model, turned into text with
                // ToString; the bevel branches below work the same way.
                ksResult.KsAnswerTxt = shape.Reflection.Type.ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicEffects_Bevel_BevelBottomType)
            {
                ksResult.KsAnswerTxt = shape.ThreeD.BevelBottomType.ToString();
            }
            else if (pptEnum == PptShapePicExistEnum.PicEffects_Bevel_BevelTopType)
            {
                ksResult.KsAnswerTxt = shape.ThreeD.BevelTopType.ToString();
            }
        }
    }
}
