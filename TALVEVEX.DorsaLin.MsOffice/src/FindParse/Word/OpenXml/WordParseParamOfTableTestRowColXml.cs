/*
 * Answers a check on tables in a Word main document part passed in by the caller, with the check
 * chosen by parsing OpvbKey.PropKey. One branch searches table text with a regular expression, in
 * one table or, when TableNo is 999, in every table in order. Another reports the width of table
 * TableNo as a percentage, centimetres or auto. A third reports whether that table lacks a layout
 * element. Unsupported keys come back with ErrInfo set.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.Log;
using System.Text.RegularExpressions;
using Ionic.Zip;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    /// <summary>
    /// 测试Word2007的表
    /// OpenXml
    /// </summary>
    public class WordParseParamOfTableTestRowColXml : AbstractWordParseParamOfTableTestRowCol
    {
        ILogger log = LoggerClient.GetLogger("WordParseParamOfTableTestRowColXml");
        /// <summary>
        /// 得到KS答案
        /// </summary>
        /// <param name="obj">
        /// 考生目标文件word的MainDocumentPart(OpenXml)
        /// </param>
        /// <param name="scoringResourcePath">信息资源路径</param>
        /// <returns>Ks答案</returns>
        public override IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            var ks = new KsAnswerOfString();
            MainDocumentPart pptObj= obj as MainDocumentPart;

            if (pptObj == null)
                throw new IllegalMarkParamException("WordParseParamOfTableTestRowColXml",
                    "不是要求的WordprocessingDocument(OpenXml)类型");

            var ocp = WordTableTestRowColEnum.NotSupport;
            try
            {
                // Case is ignored; a failed parse, including a null key, is caught and becomes
                // NotSupport.
                ocp = (WordTableTestRowColEnum)Enum.Parse(typeof(WordTableTestRowColEnum)
                    , this.OpvbKey.PropKey,true);
            }
            catch (Exception)
            {
                ocp = WordTableTestRowColEnum.NotSupport;
            }

            if (ocp == WordTableTestRowColEnum.NotSupport)
            {
                ks.ErrInfo = "不支持的属性类型！";
                return ks;
            }

            //使用DocumentFormat.OpenXml得到答案
            Table table;
            Document doc=pptObj.Document;

            if (ocp == WordTableTestRowColEnum.FindTableInnerText)
            {
                  table = null;
                Regex regex = null;
                // The default is false, so when no table matches, or TableNo names no table, the
                // answer stays false.
                ks.KsAnswerTxt = "false";

                // Tables are numbered from 1 in document order across the body; nested tables
                // count too, because Descendants is used.
                for (int cIndex = 0; cIndex < pptObj.Document.Body.Descendants<Table>().Count(); cIndex++)
                {
                    if (TableNo == 999 || TableNo == (cIndex + 1))
                    {
                        table = pptObj.Document.Body.Descendants<Table>().ElementAt(cIndex);
                        
                        int rgcnt = 0;
                        if (TableNo == 999 || TableNo == (cIndex + 1))
                        {
                            // With an empty Find, the first selected table's text becomes the
                            // answer instead of true or false.
                            if (Find == "")
                            {
                                ks.KsAnswerTxt = table.InnerText;
                                break;
                            }

                            // Find is a regular expression matched case-insensitively; pattern
                            // and table text are both stripped of spaces, so case and spaces are
                            // ignored on both sides.
                            regex = new Regex(Find.Replace(" ", ""), RegexOptions.IgnoreCase);
                            rgcnt = regex.Matches(table.InnerText.ToUpper().Replace(" ", "")).Count;
                            // With a Count of 0 or less, the first selected table answers true
                            // even when nothing matches.
                            if (rgcnt >= Count)
                            {
                                ks.KsAnswerTxt = "true";
                                ks.KsAnswerDescription=string.Format("----查找结果在第{0}张表",cIndex+1);
                                break;
                            }
                        }
                    }
                }

             
                var t= TableNo.ToString();
                // The table label is built by text replacement: for TableNo 999, t is "999", the
                // first Replace turns it into 所有表 and the second finds nothing. For TableNo 2, the
                // first Replace leaves it unchanged and the second makes 表2. Any description set
                // inside the loop is appended as the last part.
                ks.KsAnswerDescription = string.Format("在{0}中查找'{1}'{2}处(.+ 表示任意字符 .*表示空或者任意字符){3}",
                    t.Replace("999", "所有表").Replace(t, "表" + t) ,Find, Count, ks.KsAnswerDescription);

            }//结束FindTableInnerText
            else if (ocp == WordTableTestRowColEnum.TableWidth || ocp == WordTableTestRowColEnum.TableLayout)
            {
                // Fewer tables than TableNo, or a TableNo below 1, gives an error answer instead
                // of an index exception.
                if (pptObj.Document.Body.Descendants<Table>().Count() < TableNo || TableNo < 1)
                {
                    ks.ErrInfo = string.Format("不存在表{0}", TableNo);
                    return ks;
                }
                table = pptObj.Document.Body.Descendants<Table>().ElementAt(TableNo - 1);

                if (ocp == WordTableTestRowColEnum.TableWidth)
                {
                    // The first width element under the table in document order is used; when
                    // there is none, the answer is auto.
                    TableWidth tablewidth = table.Descendants<TableWidth>().FirstOrDefault();

                    // Find doubles as a numeric format string once the 格式| marker is removed, e.g.
                    // Find 格式|0.0 gives the format 0.0.
                    string fstr = Find.Replace("格式|","");

                    if (tablewidth == null)
                    {
                        ks.KsAnswerTxt = "自动";
                    }
                    else if (tablewidth.Type == TableWidthUnitValues.Pct)
                    {
                        // Pct widths are stored in fiftieths of a percent, so 5000 becomes 100
                        // and, with format 0, the answer is 100%.
                        ks.KsAnswerTxt=(Convert.ToDouble(tablewidth.Width) / 50).ToString(fstr)+"%";
                    }
                    else if(tablewidth.Type == TableWidthUnitValues.Dxa)
                    {
                        // Only the dxa branch falls back to the format 0.00 when no format is
                        // given.
                        if (string.IsNullOrWhiteSpace(fstr))
                            fstr = "0.00"; ;
                        // Dxa widths are twentieths of a point and about 567 of them make one
                        // centimetre, so 8505 with format 0.00 gives 15.00厘米.
                        ks.KsAnswerTxt = (Convert.ToDouble(tablewidth.Width) / 567).ToString(fstr) + "厘米";
                    }
                    else if (tablewidth.Type == TableWidthUnitValues.Auto)
                    {
                        ks.KsAnswerTxt="自动";
                    }
                    else
                    {
                        // Any other unit type returns the raw width text.
                        ks.KsAnswerTxt = tablewidth.Width.ToString();
                    }

                    ks.KsAnswerDescription = string.Format("表{0}的宽度：{1}",TableNo, ks.KsAnswerTxt);
                }//结束TableWidth

                else if (ocp == WordTableTestRowColEnum.TableLayout)
                {
                    // Only the element's presence is tested; its layout type value is not read.
                    TableLayout tablelayout = table.Descendants<TableLayout>().FirstOrDefault();

                    //有此属性,且为false 表示取消自动调整为内容
                    if (tablelayout != null)
                    {
                        ks.KsAnswerTxt = "false";
                    }
                    else
                    {
                        ks.KsAnswerTxt = "true";
                    }

                    ks.KsAnswerDescription = string.Format("表{0}是否自动重调尺寸以适应内容", TableNo);
                }//结束TableLayout

            }//结束TableWidth,TableLayout
     
            return ks;
        }//结束GetKsAnswer
    }//结束类WordParseParamOfTableTestRowColXml
}
