/*
 * Reads one property of the ChartNum-th chart in a Word document through Office interop and
 * returns it as a string answer. GetKsAnswer casts the input to a document and turns the inherited
 * OpvbKey.PropKey into a WordChartEnu value. It then walks the inline shapes, counting only the
 * charts, and at the requested chart branches on that key. It fills KsAnswerTxt, or fills ErrInfo
 * when the property cannot be read. Only a wrong input type throws; a bad key or a missing chart
 * is reported through ErrInfo on the returned answer.
 */
using System;
using System.Text;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using MSWord = Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// WordParseParamOfChartCom.cs 文件说明。
    /// 2010-8-17
    /// </summary>
    public class WordParseParamOfChartCom : AbstractWordParseParamOfChart
    {
        #region 公共属性

        #endregion

        #region 构造函数
        public WordParseParamOfChartCom()
            { }
        #endregion
        #region 公共方法

        /// <summary>
        /// 获得试卷结果信息返回KsAnswer类型
        /// </summary>
        /// <param name="obj">调用对象</param>
        /// <param name="scoringResourcePath">阅卷资源库路径</param>
        /// <returns>返回KsAnser，含答案详细信息</returns>
        public override IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            #region *********************
            // `as` yields null for any object that is not a document, and a null also fails the
            // type test below, so a null obj throws as well.
            MSWord._Document source = obj as MSWord._Document;

            if (source is MSWord._Document == false)
            {
                throw new CommonUtils.IllegalMarkParamException("WordParseParamOfChartCom", "不是要求的MSWord._Document类型");
            }
            WordChartEnu propKey = WordChartEnu.NotSupport;
            try
            {
                // Matching ignores case, so "charttype" selects ChartType; any parse failure, such
                // as an unknown name or a null key, falls back to NotSupport through the catch.
                propKey = (WordChartEnu)Enum.Parse(typeof(WordChartEnu), OpvbKey.PropKey, true);
            }
            catch
            {
                propKey = WordChartEnu.NotSupport;
            }
            // A single answer object carries the result: either the property text in KsAnswerTxt
            // or a message in ErrInfo.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (propKey == WordChartEnu.NotSupport)
            {
                ksAnswer.ErrInfo ="不支持的属性类型！" ;
                return ksAnswer;
            }

            int chatCount = source.InlineShapes.Count;
            // This only counts inline shapes, so it rejects early when even that number is too
            // small. Because pictures also count, a document can pass this check and still hold
            // fewer charts. In that case the loop finds no match and the same error is set
            // after it.
            if (chatCount < ChartNum)
            {
                ksAnswer.ErrInfo = "文档中没有第'" + ChartNum.ToString() + "'个图表!";
                return ksAnswer;
            }

            // Counts chart shapes only and starts at 1 on the first chart, so it compares directly
            // with ChartNum. With shapes [picture, chart, chart] and ChartNum 2, the match happens
            // at i = 3.
            int currIndex = 0;
            int seriesIdx = SeriesIndex;
            // SeriesIndex values below 1 are raised to 1 because Office collections start at 1;
            // for example, 0 or -2 both read the first series.
            if (seriesIdx < 1)
            {
                seriesIdx = 1;
            }
            // InlineShapes is indexed from 1 to Count inclusive, so the loop runs over that range
            // rather than from 0.
            for (int i = 1; i <= chatCount; i++)
            {
                Microsoft.Office.Interop.Word.InlineShape shape = source.InlineShapes[i];
                if (shape.Type == MSWord.WdInlineShapeType.wdInlineShapeChart)
                {
                    currIndex++;
                    if (currIndex == ChartNum)
                    {
                        Microsoft.Office.Interop.Word.Chart chart = source.InlineShapes[i].Chart;
                        if (propKey == WordChartEnu.ChartType)
                        {
                            //可选择的图表类型见枚举类型：XLChartType

                            ksAnswer.KsAnswerTxt = chart.ChartType.ToString();
                        }
                        else if (propKey == WordChartEnu.ChartTitleCaption)
                        {
                            // When the chart has no title, this is reported as an error instead of
                            // returning a caption.
                            if (chart.HasTitle)
                            {
                                ksAnswer.KsAnswerTxt = chart.ChartTitle.Caption;
                            }
                            else
                            {
                                ksAnswer.ErrInfo = "没有设置标题";
                            }
                        }
                        else if (propKey == WordChartEnu.ChartTitleIncludeInLayout)
                        {
                            if (chart.HasTitle)
                            {
                                ksAnswer.KsAnswerTxt = chart.ChartTitle.IncludeInLayout.ToString();
                            }
                            else
                            {
                                ksAnswer.ErrInfo = "没有设置标题";
                            }
                        }
                        else if (propKey == WordChartEnu.ChartPrimaryAxisMaxScale)
                        {
                            // Uses the value axis of the primary axis group; MaximumScale is
                            // returned as its default ToString text.
                            MSWord.Axis axis = (MSWord.Axis)chart.Axes(MSWord.XlAxisType.xlValue, MSWord.XlAxisGroup.xlPrimary);
                            ksAnswer.KsAnswerTxt = axis.MaximumScale.ToString();
                        }
                        else if (propKey == WordChartEnu.ChartPrimaryAxisUnit)
                        {
                             MSWord.Axis axis = (MSWord.Axis)chart.Axes(MSWord.XlAxisType.xlValue, MSWord.XlAxisGroup.xlPrimary);
                            ksAnswer.KsAnswerTxt = axis.MajorUnit.ToString();
                        }
                        else if (propKey == WordChartEnu.SeriesValues)
                        {
                            MSWord.Series oSers = (MSWord.Series)chart.SeriesCollection(seriesIdx);
                            StringBuilder sb = new StringBuilder();
                            // Values comes back from COM as an object that is treated as an Array.
                            // Each element is appended through ScoringConst.JoinToString, and the
                            // finished text is then passed through RemoveLastSplitChar.
                            foreach (object nextVal in oSers.Values as Array)
                            {

                                ScoringConst.JoinToString(sb, nextVal);
                            }

                            ksAnswer.KsAnswerTxt = ScoringConst.RemoveLastSplitChar(sb.ToString());
                        }
                        else if (propKey == WordChartEnu.SeriesXValues)
                        {
                            MSWord.Series oSers = (MSWord.Series)chart.SeriesCollection(seriesIdx);
                            StringBuilder sb = new StringBuilder();
                            // Same joining as for Values, but over the category (X) values of the
                            // chosen series.
                            foreach (object nextVal in oSers.XValues as Array)
                            {
                                ScoringConst.JoinToString(sb, nextVal);
                            }

                            ksAnswer.KsAnswerTxt = ScoringConst.RemoveLastSplitChar(sb.ToString());
                            
                        }
                        else if (propKey == WordChartEnu.MarkerStyle)
                        {
                            MSWord.Series series = (MSWord.Series)chart.SeriesCollection(seriesIdx);
                            ksAnswer.KsAnswerTxt = series.MarkerStyle.ToString();
                        }
                        else if (propKey == WordChartEnu.HasChartTypeContent)
                        {
                            // The ChartType name and the ChartStyle value are concatenated with no
                            // separator between them.
                            ksAnswer.KsAnswerTxt = chart.ChartType.ToString() + chart.ChartStyle.ToString();
                        }
                        else if (propKey == WordChartEnu.SecondaryPlotCount)
                        {
                            MSWord.Series oSers = (MSWord.Series)chart.SeriesCollection(seriesIdx);
                            // The number of points is taken from the length of XValues, and Points
                            // is indexed from 1 to that length. For example, with 5 X values where
                            // points 4 and 5 sit in the secondary plot, the answer is "2".
                            var len = (oSers.XValues as Array).Length;
                            int retCount = 0;
                            for (int j = 1; j <= len; j++)
                            {
                                MSWord.Point p = oSers.Points(j) as MSWord.Point;

                                if (p.SecondaryPlot == true)
                                {
                                    retCount++;
                                }
                            }
                             
                            ksAnswer.KsAnswerTxt = retCount.ToString();
                        }
                        else if (propKey == WordChartEnu.DataLabel)
                        {
                            // Without data labels an error is set; otherwise the label type is
                            // converted to its string form.
                            if (chart.SeriesCollection(seriesIdx).HasDataLabels)
                            {
                               string dataLabelConvert= Convert.ToString(chart.SeriesCollection(seriesIdx).DataLabels.Type);
                               ksAnswer.KsAnswerTxt = dataLabelConvert;
                            
                            }
                            else {
                                ksAnswer.ErrInfo = "没有设置数据标志";
                            }
                        }
                        // Stops at the requested chart, so later shapes are never visited and
                        // currIndex stays equal to ChartNum.
                        break;
                    }
                }

            }


            // This is only reached with currIndex below ChartNum when the loop ran out of shapes
            // first. For example, ChartNum 3 with three inline shapes of which one is a picture
            // gives currIndex 2, and the error is set.
            if (currIndex < ChartNum)
            {
                ksAnswer.ErrInfo = "文档中没有第'" + ChartNum.ToString() + "'个图表!";
            }
            return ksAnswer;
            #endregion
        }
        
        #endregion

        #region 私有方法

        #endregion

        #region 私有成员
        /// <summary>
        /// 日志系统
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("WordParseParamOfChartCom");
        #endregion
    }
}
