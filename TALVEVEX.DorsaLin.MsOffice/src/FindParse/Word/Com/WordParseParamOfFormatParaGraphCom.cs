/*
 * Reads one paragraph-formatting property from a Word document passed in through COM and returns
 * it as a string answer. GetKsAnswer maps the mark's property key onto WordFormatParaGraphEnum and
 * branches on it. The two line-spacing-rule properties find their paragraph by searching for
 * FindWordString. The drop-cap properties count the paragraphs that carry a drop cap and use the
 * DropCapNum-th one. All other properties read paragraph Para, and the indent and line-spacing
 * ones average over Count paragraphs from Para on when Count is non-zero. Point values are divided
 * by 12 where a line figure is wanted, and IsEqualFloat decides when a line-unit value counts as
 * zero.
 */
using System;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// 出题人标记解析方法Com实现
    /// </summary>
    public class WordParseParamOfFormatParaGraphCom : AbstractWordParseParamOfFormatParaGraph
    {
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com.WordParseParamOfFormatParaGraphCom");
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Document doc = obj as _Document;
            if (doc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfFormatParaGraphCom", "不是要求的MSWord._Document类型");
            }

            //解析标记的属性
            WordFormatParaGraphEnum pvalue = WordFormatParaGraphEnum.NotSupport;

            try
            {
                // Matches the key name without regard to case; an unknown or null key throws and
                // falls back to NotSupport.
                pvalue = (WordFormatParaGraphEnum)Enum.Parse(typeof(WordFormatParaGraphEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pvalue = WordFormatParaGraphEnum.NotSupport;
            }

            KsAnswerOfString ksa = new KsAnswerOfString();
            if (pvalue == WordFormatParaGraphEnum.NotSupport)
            {
                ksa.ErrInfo = "不支持的属性类型！";
                return ksa;
            }

            // These two properties locate their paragraph by text, so they run before the Para
            // bound check and ignore Para and Count.
            if (pvalue == WordFormatParaGraphEnum.LineSpacingRule_1 || pvalue == WordFormatParaGraphEnum.LineSpacingRule)
            {
                        string ret = string.Empty;
                        foreach (Paragraph ph in doc.Paragraphs)
                        {
                            string text = ph.Range.Text;
                            // The first paragraph whose text contains FindWordString is used, and
                            // the break below stops the search there.
                            if (text.IndexOf(FindWordString) > -1)
                            {
                                if (pvalue == WordFormatParaGraphEnum.LineSpacingRule_1)
                                {
                                    // LineSpacing is in points and is divided by 12, so 18 points
                                    // gives 1.5.
                                    ret = (ph.LineSpacing / 12).ToString();
                                }
                                else if (pvalue == WordFormatParaGraphEnum.LineSpacingRule)
                                {
                                    ret = ph.LineSpacingRule.ToString();
                                }
                                break;
                            }
                        }
                        // ret stays empty only when no paragraph matched, because both branches
                        // produce a number or an enum name as text.
                        if (string.IsNullOrEmpty(ret))
                        {
                            ksa.KsAnswerDescription = "在指定的文档中未找到【" + FindWordString + "】。";
                        }
                        ksa.KsAnswerTxt = ret;
                        return ksa;
                    
            }

            //获取段落总数
            //Word文件的段落数量
            int paragraphCount = doc.Paragraphs.Count;


            int i;//一般循环控制变量

            // Para is a 1-based paragraph index; only its upper bound is checked before the
            // branches below index doc.Paragraphs with it.
            if (Para > paragraphCount)
            {
                ksa.ErrInfo = "考生文档段落数量小于指定段落参数！";
                return ksa;
            }
            if (pvalue == WordFormatParaGraphEnum.LineUnitBefore)
            {
                float lineUnitBefore = doc.Paragraphs[Para].LineUnitBefore;
                string lineUnitBeforestr = lineUnitBefore.ToString();
                // When the line-based value is zero within IsEqualFloat's tolerance, SpaceBefore
                // is converted at 12 points per line and rounded to one decimal, so 18 points
                // gives 1.5.
                if (IsEqualFloat(lineUnitBefore, 0))
                {
                    lineUnitBeforestr = Math.Round((double)(doc.Paragraphs[Para].SpaceBefore / (float)12), 1).ToString();
                }
                    ksa.KsAnswerTxt = lineUnitBeforestr;
           
                    
            }
            else if (pvalue == WordFormatParaGraphEnum.LineUnitAfter)
            {
                float lineUnitAfter = doc.Paragraphs[Para].LineUnitAfter;
                string lineUnitAfterstr = lineUnitAfter.ToString();
                // This is the same fallback for the space after, so SpaceAfter 6 points gives 0.5.
                if (IsEqualFloat(lineUnitAfter, 0))
                {
                    lineUnitAfterstr = Math.Round((double)(doc.Paragraphs[Para].SpaceAfter / (float)12), 1).ToString();
                }
                    ksa.KsAnswerTxt = lineUnitAfterstr;
                    
            }
            else if (pvalue == WordFormatParaGraphEnum.ParaStyle)
            {
                // NameLocal is the style name in Word's interface language, so the answer text
                // depends on that language.
                Style style = doc.Paragraphs[Para].Style;
                if (style != null)
                {
                    ksa.KsAnswerTxt = style.NameLocal;
                }
                else
                {
                    ksa.KsAnswerDescription = "在指定的段落中没有找到样式。";
                }
            }
            else if (pvalue == WordFormatParaGraphEnum.CharacterFirstIndent)
            {
                //首行缩进
                if (Count != 0)
                {
                    // With Count set, the first-line indents of Count paragraphs starting at Para
                    // are summed. The loop stops at the document's end but still divides by Count,
                    // so Para 5 and Count 3 in a 6-paragraph document sum paragraphs 5 and 6 and
                    // divide by 3.
                    float sum = 0;
                    for (i = 0; i < Count; i++)
                    {
                        if ((Para + i) <= paragraphCount)
                        {

                            sum += doc.Paragraphs[Para + i].CharacterUnitFirstLineIndent;
                        }
                        else
                        {
                            break;
                        }
                    }
                    ksa.KsAnswerTxt=((float)(sum / Count)).ToString();
                }
                else
                {
                    ksa.KsAnswerTxt = doc.Paragraphs[Para].CharacterUnitFirstLineIndent.ToString() ;
                   
                }

            }
            else if (pvalue == WordFormatParaGraphEnum.CharacterLeftIndent)
            {
                //左缩进
                if (Count != 0)
                {
                    // Left indents are averaged the same way as the first-line indents above.
                    float sum = 0;
                    for (i = 0; i < Count; i++)
                    {
                        if ((Para + i) <= paragraphCount)
                        {
                            sum += doc.Paragraphs[Para + i].CharacterUnitLeftIndent;
                        }
                        else
                        {
                            break;
                        }
                    }
                    ksa.KsAnswerTxt = ((float)(sum / Count)).ToString();
                }
                else
                {
                    ksa.KsAnswerTxt = doc.Paragraphs[Para].CharacterUnitLeftIndent.ToString();
                    
                }

            }
            else if (pvalue == WordFormatParaGraphEnum.CharacterRightIndent)
            {
                //右缩进
                if (Count != 0)
                {
                    // Right indents are averaged the same way, including the division by Count
                    // after an early stop.
                    float sum = 0;
                    for (i = 0; i < Count; i++)
                    {
                        if ((Para + i) <= paragraphCount)
                        {
                            sum += doc.Paragraphs[Para + i].CharacterUnitRightIndent;
                        }
                        else
                        {
                            break;
                        }
                    }
                    ksa.KsAnswerTxt = ((float)(sum / Count)).ToString();
                }
                else
                {
                    ksa.KsAnswerTxt = doc.Paragraphs[Para].CharacterUnitRightIndent.ToString();
                    
                }
            }
            else if (pvalue == WordFormatParaGraphEnum.LineSpacing)
            {
                // Each paragraph is converted by its own rule. Under the multiple rule,
                // LineSpacing is divided by 12 to give lines, so 24 points gives 2; under any
                // other rule, the raw point value is added.
                float sum = 0;
                if (Count != 0)
                {
                    for (i = 0; i < Count; i++)
                    {
                        if ((Para + i) > paragraphCount)
                        {
                            break;
                        }

                        if (Convert.ToInt32(doc.Paragraphs[Para + i].LineSpacingRule) ==Convert.ToInt32(WdLineSpacing.wdLineSpaceMultiple))
                        {
                            sum += (doc.Paragraphs[Para + i].LineSpacing)/12;
                        }
                        else
                        {
                            sum += (doc.Paragraphs[Para + i].LineSpacing);
                        }
                    }
                    // The sum is divided by Count even when the loop stopped early at the
                    // document's end.
                    sum = (float)(sum / Count);
                }
                else
                {
                    if (Convert.ToInt32(doc.Paragraphs[Para].LineSpacingRule) == Convert.ToInt32(WdLineSpacing.wdLineSpaceMultiple))
                    {
                        sum = (doc.Paragraphs[Para].LineSpacing) / 12;
                    }
                    else
                    {
                        sum = (doc.Paragraphs[Para].LineSpacing);
                    }
                }
                ksa.KsAnswerTxt = sum.ToString();
                        
            }
            else if (pvalue == WordFormatParaGraphEnum.DropCap_LinesToDrop)
            {
                //首字母下沉行数，考生可能一个段落，未必使用的下沉，也未必只设置一个下沉，首字下沉用的就就需要有一个下标指定计数了
                int count = 0;
                // Paragraphs without a drop cap are skipped, so DropCapNum 2 selects the second
                // paragraph that has one, wherever it sits in the document.
                foreach (Paragraph item in doc.Paragraphs)
                {
                    try
                    {
                        
                        // If reading DropCap throws for a paragraph, the catch logs the error and
                        // the scan moves on to the next paragraph.
                        if (!WdDropPosition.wdDropNone.Equals(item.DropCap.Position))
                        {
                            count++;
                            if (count == DropCapNum)
                            {
                                        ksa.KsAnswerTxt = item.DropCap.LinesToDrop.ToString();
                                
                                return ksa;
                            }
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        log.Info("在判断段落首字母下沉的时候出现错误,详情:" + ex.Message);
                    }
                }

                // Reached when fewer than DropCapNum paragraphs carry a drop cap.
                ksa.ErrInfo = "未找到指定参数要求的'首字下沉'";
                return ksa;
            }
            else if (pvalue == WordFormatParaGraphEnum.DropCap_DistanceFromText)
            {
                //文字下沉距正文的距离
                //内部默认单位应当是磅
                int count = 0;
                foreach (Paragraph item in doc.Paragraphs)
                {
                    try
                    {

                        if (!WdDropPosition.wdDropNone.Equals(item.DropCap.Position))
                        {
                            count++;
                            if (count == DropCapNum)
                            {
                                DropCap cap=	item.DropCap;


                                // DistanceFromText is multiplied by the fixed factor 0.03527, so a
                                // distance of 10 gives 0.3527.
                                ksa.KsAnswerTxt = (0.03527 * cap.DistanceFromText).ToString();
                                return ksa;
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        log.Info("在判断段落首字母下沉的时候出现错误,详情:" + ex.Message);
                    }
                }

                ksa.ErrInfo = "未找到指定参数要求的'首字下沉'";
                return ksa;
                

            }
            else if (pvalue == WordFormatParaGraphEnum.Alignment)
            {
                // The answer is the enum member name of the paragraph's alignment.
                ksa.KsAnswerTxt = doc.Paragraphs[Para].Alignment.ToString();
                
            }

            // Returns the answer filled by the index-based branch above; a property with no branch
            // here returns it with nothing set.
            return ksa;
        }
        

        /// <summary>
        /// 比较两个浮点数是否相等
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <returns></returns>
        private bool IsEqualFloat(float f1,float f2)
        {
            // Two floats count as equal when they differ by less than 0.000001, so 0.0000005
            // compared with 0 is equal while 0.00001 is not.
            float float_Min = 0.000001F;

            if (Math.Abs(f1 - f2) < float_Min)
            {
                return true;
            }

            return false;
        }

    }
}
