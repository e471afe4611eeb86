/*
 * Reads one chart-related property from a PowerPoint presentation passed in through COM and
 * returns it as a string answer. GetKsAnswer first maps the mark's property key onto PptChartEnum.
 * It then checks the slide number against the slide count and the chart number against that
 * slide's shape count. Next it walks the slide's shapes in order, counting only those that carry a
 * chart. At the ChartNum-th chart it reports whether the chart exists, its chart type, whether a
 * chosen series has an X value containing Find, or its entry animation effect. Unsupported keys
 * and out-of-range slide or chart numbers come back in ErrInfo, while a non-presentation argument
 * throws IllegalMarkParamException.
 */
using System;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using Microsoft.Office.Core;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 出题人标记解析方法Com实现
    /// </summary>
    public class PptParseParamOfChartCom : AbstractPptParseParamOfChart
    {
        ILogger log = LoggerClient.GetLogger("PptParseParamOfChartCom");

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Presentation pptInstance = obj as _Presentation;
            if (pptInstance == null)
            {
                throw new IllegalMarkParamException("PptParseParamOfSmartArtCom", "不是要求的MSPowerPoint._Presentation类型！");
            }

            //解析标记属性的值
            PptChartEnum propValue = PptChartEnum.NotSupport;
            try
            {
                // Matches the key name without regard to case; an unknown or null key throws and
                // is mapped to NotSupport by the catch below.
                propValue = (PptChartEnum)Enum.Parse(typeof(PptChartEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propValue = PptChartEnum.NotSupport;
            }

            KsAnswerOfString result = new KsAnswerOfString();
            if (propValue == PptChartEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            
            //考生幻灯片的数量
                                                    
            int slidesCount = pptInstance.Slides.Count;
            // SlideNum is used directly as the 1-based index into the Slides collection, so
            // SlideNum 3 means the third slide.
            log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片,考生作答的幻灯片数量为：'" + slidesCount.ToString() + "'");

            if (slidesCount < SlideNum)
            {
                result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return result;
            }
                        
            Slide slide = pptInstance.Slides[SlideNum];
            //Shape数量
            int shapesCount = slide.Shapes.Count;

            log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片的图形数量为：'" + shapesCount.ToString() + "'");

            // This is only a coarse check, because not every shape holds a chart: a ChartNum
            // within the shape count can still fail to match, and then the loop below finishes
            // without setting an answer.
            if (ChartNum > shapesCount)
            {
                result.ErrInfo = "未在指定的位置找到Chart！";
                log.Debug(result.ErrInfo);
                return result;
            }


            //用来记录当前chart的序号，因为快影--图表不一定是按序号的
            int curIndex = 0;

            // Shapes are 1-based and curIndex counts chart shapes only, so with shapes [text box,
            // chart, picture, chart] and ChartNum 2 the match happens at i = 4.
            for (int i = 1; i <= shapesCount; i++)
            {
                if (slide.Shapes[i].HasChart == MsoTriState.msoTrue)
                {
                        curIndex ++;
                        //判断是否为指定的图
                        if (ChartNum == curIndex)
                        {

                            Chart theChart = slide.Shapes[i].Chart;

                            //判断指定的索引是否存在图表
                            if (propValue == PptChartEnum.HasChart)
                            {
                                //有chart,并且索引相匹配
                                result.KsAnswerTxt = "true";
                                // HasChart needs no chart data, since reaching this point already
                                // proves that the ChartNum-th chart exists.
                                return result;

                            }
                            else if (propValue == PptChartEnum.ChartType)
                            {
                                //获取chart类型编号
                                result.KsAnswerTxt = theChart.ChartType.ToString();
                                // The answer is the enum member name of the chart type as produced
                                // by ToString.
                                return result;
                            }
                            else if (propValue == PptChartEnum.IsSeriesXValuesContainText)
                            {
                                //系列的X值是否包含文本
                                try
                                {
                                    int counts = theChart.SeriesCollection(Type.Missing).Count;
                                    if (counts < SeriesIndex)
                                    {
                                        result.KsAnswerTxt = "false";
                                    }
                                    
                                    Series s = (Series)theChart.SeriesCollection(SeriesIndex);
                                    //XValues系列的X值，是使用数组储存，不能直接判断是否存在，需要遍历
                                    StringBuilder sb = new StringBuilder();
                                    // XValues comes back as an untyped object holding an array, so
                                    // it is cast to Array and scanned element by element while
                                    // every value is collected for the debug log.
                                    foreach (var item in s.XValues as Array)
                                    {
                                        ScoringConst.JoinToString(sb, Convert.ToString(item));
                                        // Null entries are skipped for the match, and Contains is
                                        // an ordinal, case-sensitive test, so the first X value
                                        // containing Find ends the method with "true".
                                        if (item != null && item.ToString().Contains(Find))
                                        {
                                            result.KsAnswerTxt = "true";
                                            log.Debug("XSeries值为："+sb.ToString());
                                            return result;
                                        }
                                    }

                                    // When no X value matched, the answer text keeps whatever was
                                    // set before this loop, and the whole list of X values is
                                    // logged.
                                    log.Debug("XSeries值为：" + sb.ToString());
                                }
                                catch (Exception ex)
                                {
                                    // A COM or cast failure while reading the series or its X
                                    // values is logged at Info level and answered with "false".
                                    result.KsAnswerTxt = "false";
                                    log.Info(ex.Message);
                                    
                                }
                            }
                            else if (propValue == PptChartEnum.ChartAnimationEffect)
                            {
                                //获取Chart动画
                                if (slide.Shapes[i].AnimationSettings.Animate == MsoTriState.msoTrue)
                                {
                                    // EntryEffect is reported by its enum member name and labelled
                                    // as an animation effect name in the description; when the
                                    // shape is not animated, only the description is set.
                                    result.KsAnswerTxt = slide.Shapes[i].AnimationSettings.EntryEffect.ToString();
                                    result.KsAnswerDescription = "动画效果名称";
                                }
                                else
                                {
                                    result.KsAnswerDescription = "未设置动画效果.";
                                }
                            }
                
                    
                        }
                }
                
            } // End for

            // Reached after the series and animation branches, which do not return inside the
            // loop, and when the slide holds fewer than ChartNum charts. Later chart shapes cannot
            // match again because curIndex has already passed ChartNum.
            return result;



        }
    }
}
