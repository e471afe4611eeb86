/*
 * Reads one property of a Word document through its Open XML main document part and reports it as
 * a KsAnswerOfString. The PropKey of OpvbKey is parsed into WordDocumentEnum, and an if/else chain
 * picks the extraction. Some branches return extracted text: an .xlsx name from a field
 * instruction, the mail-merge data file and query, field codes, header and footer text or
 * alignment, or the theme name. Others answer "true" or "false" by matching the inherited Find and
 * Find_Result values against paragraphs, tables, hyperlinks, footnotes, styles or fonts. Most
 * problems found in the document go into ErrInfo or KsAnswerDescription instead of being thrown.
 * The private helpers turn a paragraph's style into its name and map built-in heading and
 * table-of-contents names, so FindStyleName can compare against Find_Result.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    /// <summary>
    /// OpenXML模式的解析参数实现
    /// </summary>
    public class WordParseParamOfDocumentXml : AbstractWordParseParamOfDocument
    {
        #region IFindParseParam成员
        /// <summary>
        /// 获得知识点判定级的标准字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // This one answer object is returned on every path that does not throw. Branches fill
            // KsAnswerTxt, ErrInfo or KsAnswerDescription on it, and a branch that fills none
            // returns it as it was constructed.
            KsAnswerOfString KsAnswer = new KsAnswerOfString();
            MainDocumentPart doc = obj as MainDocumentPart;
            if (doc == null)
            {
                // Only a MainDocumentPart is accepted. Passing the WordprocessingDocument package
                // itself, or anything else, throws here before the property key is even read.
                throw new IllegalMarkParamException("WordParseParamOfDocumentXml", "不是要求的WordprocessingDocument(OpenXml)类型");
            }
            //枚举：操作文档的属性和类型
            WordDocumentEnum wordEnum = WordDocumentEnum.NotSupport;
            try
            {
                // The key is matched against enum member names ignoring case, so "findstylename"
                // and "FindStyleName" pick the same branch. A null, empty or unknown key makes
                // Enum.Parse throw, and the catch turns that into NotSupport.
                wordEnum = (WordDocumentEnum)Enum.Parse(typeof(WordDocumentEnum), this.OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                wordEnum = WordDocumentEnum.NotSupport;
            }
            if (wordEnum == WordDocumentEnum.NotSupport)
            {
                // An unsupported key is reported only through ErrInfo and KsAnswerTxt is left as
                // constructed, so callers must check ErrInfo rather than compare text.
                KsAnswer.ErrInfo = "不支持的属性类型！";
                return KsAnswer;
            }
            // Branches below use both doc, the part, and xDoc, its root element;
            // xDoc.MainDocumentPart leads back to the same part, which is how the header and
            // footer branches reach their parts.
            Document xDoc = doc.Document; //首先获得文档对象
            //如果是包含外部文件的判断
            string KsAnswerTxt = "";
            // Searches field instructions for an .xlsx file name. Two shapes are handled. An
            // instrText that is exactly ".xlsx" sets bExcel and waits for more text. An instrText
            // that contains ".xlsx" plus other characters is taken whole and ends the search. The
            // two flags form a small state machine: false/false means searching, true/false means
            // collecting the continuation, and true/true means done.
            if (wordEnum == WordDocumentEnum.InSertExcel)
            {
                Body xBody = xDoc.Body;//获得文档的题干
                int ParaCount = xBody.Descendants<Paragraph>().Count(); //统计文档的整体段落个数
                // A body without paragraphs throws NotImplementedException instead of being
                // reported through ErrInfo, so callers of this key must be ready for an exception.
                if (1 > ParaCount) //如果错误的编号,则认为是空
                {
                    throw new NotImplementedException("定义的段落编号不在文档范围之内...");
                }
                string strName = "";
                bool bExcel = false;
                bool bFindExcel = false;
                for (int i = 0; i < ParaCount; i++)
                {
                    // Both flags set means the name is complete. This check stops the paragraph
                    // loop, and the matching branch in the run loop stops the scan of the current
                    // paragraph.
                    if (bExcel && bFindExcel) break;
                    // ElementAtOrDefault(i) walks the body's paragraphs again from the start on
                    // every pass, and xRuns.ToList() below rebuilds the run list for each run. The
                    // cost therefore grows with the square of the paragraph and run counts. The
                    // indexes stay valid because nothing here edits the document.
                    Paragraph xPara = xBody.Descendants<Paragraph>().ElementAtOrDefault(i);
                    IEnumerable<Run> xRuns = xPara.Descendants<Run>();
                    int RunCount = xRuns.Count();
                    if (!(xRuns == null || RunCount == 0))
                    {
                        for (int s = 0; s < RunCount; s++)
                        {
                            // Collecting state: an earlier run held exactly ".xlsx", so every
                            // instrText child of this run is appended to strName and the search is
                            // marked complete. Runs without instrText leave the state unchanged.
                            // Because the flags persist across paragraphs, the continuation can
                            // come from a later paragraph.
                            if (bExcel == true && bFindExcel == false)
                            {
                                var oRs = xRuns.ToList()[s];
                                int ColCount = oRs.ChildElements.Count();
                                for (int k = 0; k < ColCount; k++)
                                {
                                    if (oRs.ChildElements[k].LocalName.Equals("instrText"))
                                    {
                                        strName += oRs.ChildElements[k].InnerText;
                                        bFindExcel = true;
                                    }
                                }
                            }
                            else if (bExcel == false && bFindExcel == false)
                            {
                                var oRs = xRuns.ToList()[s];
                                int ColCount = oRs.ChildElements.Count();
                                for (int k = 0; k < ColCount; k++)
                                {
                                    if (oRs.ChildElements[k].LocalName.Equals("instrText"))
                                    {
                                        string Ms = oRs.ChildElements[k].InnerText;
                                        // Example: an instrText of ".xlsx" only arms the
                                        // collecting state. "C:\data\book.xlsx" contains ".xlsx"
                                        // and is longer, so it becomes the whole answer at once.
                                        // Equals and Contains are ordinal and case-sensitive here,
                                        // so ".XLSX" is never matched.
                                        if (Ms.Equals(".xlsx"))
                                        {
                                            strName = Ms;
                                            bExcel = true;
                                        }
                                        else if (Ms.Contains(".xlsx") && Ms.Length > (".xlsx").Length)
                                        {
                                            strName = Ms;
                                            bExcel = true;
                                            bFindExcel = true;
                                        }
                                    }
                                }

                            }
                            else if (bExcel == true && bFindExcel == true)
                            {
                                break;
                            }
                        }
                    }
                }
                // When no instruction mentions .xlsx, the answer text is simply empty and no error
                // is set.
                KsAnswerTxt = strName;
                KsAnswer.KsAnswerTxt = KsAnswerTxt;
            }
            //Wword 邮件合并文件路径获取
            else if (wordEnum == WordDocumentEnum.MailMergeFile)
            {
                // Builds the answer from the mail-merge element of the document settings: the
                // file-name part of the connection string's Data Source value, followed by the
                // query text. Without a mail-merge element the answer is empty. Without a
                // connection string, a fixed message becomes the answer text and no query is read.
                string strTemp = "";
                string strXieG = "\\";
                string strDataSource1 = "Data Source";
                if (doc.DocumentSettingsPart.Settings != null)
                {
                    if (doc.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault() != null)
                    {
                        if (doc.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault().ConnectString == null)
                        {
                            strTemp = "没有按照题目要求设置数据源";
                        }
                        else
                        {
                            string ConnectString1 = doc.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault().ConnectString.Val.Value.ToString();
                            //找到字符串在ConnectString中的位置
                            int n = ConnectString1.IndexOf(strDataSource1);
                            if (n > -1)
                            {
                                // Skips the key and the single character after it, the '=' of a
                                // key=value pair. Example: "Provider=P;Data
                                // Source=C:\in\list.xlsx;Mode=Read" becomes
                                // "C:\in\list.xlsx;Mode=Read". It is then cut at the first ";" to
                                // "C:\in\list.xlsx", and after the last backslash to "list.xlsx".
                                // The search for "Data Source" is case-sensitive.
                                ConnectString1 = ConnectString1.Substring(n + (strDataSource1).Length + 1);
                                //找到位置，截取字符串
                                int p = ConnectString1.IndexOf(";");
                                if (p > -1)
                                {
                                    ConnectString1 = ConnectString1.Substring(0, p);
                                    //根据 " / "截取，返回数组，最后一个字符串是文件名
                                    int q = ConnectString1.LastIndexOf(strXieG);
                                    // If the value has no ";" after it, or no backslash, strTemp
                                    // stays empty and only the query text reaches the answer.
                                    if (q > -1)
                                    {
                                        strTemp = ConnectString1.Substring(q + strXieG.Length);
                                    }
                                }
                            }

                            // The query is appended with no separator, so a file "list.xlsx" and a
                            // query Q give "list.xlsxQ".
                            string strQuery1 = doc.DocumentSettingsPart.Settings.Descendants<MailMerge>().FirstOrDefault().Query.Val.Value.ToString();
                            strTemp = strTemp + strQuery1;
                        }
                    }
                }
                KsAnswerTxt = strTemp;
                KsAnswer.KsAnswerTxt = KsAnswerTxt;
            }
            else
            {
                #region WORD域代码对象获取
                //插入对象，功能点中的其他域代码
                if (wordEnum == WordDocumentEnum.InSertMERGEFIELD)
                {
                    // Finds the first paragraph holding a MERGEFIELD and returns the text after
                    // the keyword followed by a comma. Simple fields (w:fldSimple and its
                    // instruction attribute) are checked before complex fields (w:instrText inside
                    // runs). Because the loop stops at the start of the next paragraph once bPar
                    // is set, only one paragraph contributes.
                    string strPar = string.Empty;
                    Body xBody = xDoc.Body;//获得文档的题干
                    int xParas = xBody.Descendants<Paragraph>().Count(); //统计文档的整体段落个数
                    bool bPar = false;
                    string strList = string.Empty;

                    for (int i = 0; i < xParas; i++)
                    {
                        if (bPar)
                        {
                            break;
                        }
                        Paragraph xPara = xBody.Descendants<Paragraph>().ElementAtOrDefault(i);
                        // SimpleField is w:fldSimple, whose whole instruction sits in a single
                        // attribute, so one element is enough to read the field.
                        var xSimpeFieldList = xPara.Descendants<SimpleField>();
                        int SimpleFieldCount = xSimpeFieldList.Count();

                        if (!(xSimpeFieldList == null || SimpleFieldCount == 0))
                        {
                            for (int j = 0; j < SimpleFieldCount; j++)
                            {
                                var xTmp = xSimpeFieldList.ToList()[j];

                                if (xTmp.Instruction != null)
                                {
                                    string fieldType = xTmp.Instruction.Value.ToString().Trim();

                                    // The name is taken as everything after the keyword, so it
                                    // keeps a leading space; " MERGEFIELD Name "
                                    // yields " Name,", as in the instrText branch below.
                                    if (fieldType.Contains("MERGEFIELD"))
                                    {
                                        // Only the first matching simple field of the paragraph is
                                        // used. The break leaves the field loop, and the run scan
                                        // below is skipped because bPar is now set.
                                        bPar = true;
                                        strList = strList + fieldType.Substring(fieldType.IndexOf("MERGEFIELD") + "MERGEFIELD".Length) + ",";
                                        break;
                                    }
                                }
                            }
                        }

                        if (!bPar)
                        {
                            // Complex fields are spread over runs, with the instruction in
                            // w:instrText children, so each run's children are inspected by local
                            // name.
                            var xRuns = xPara.Descendants<Run>();
                            int xRunsCount = xRuns.Count();

                            if (!(xRuns == null || xRunsCount == 0))
                            {
                                for (int j = 0; j < xRunsCount; j++)
                                {
                                    var xR = xRuns.ToList()[j];
                                    foreach (var xChild in xR.ChildElements)
                                    {
                                        var xchildName = xChild.LocalName.ToString();

                                        if (xchildName.Equals("instrText"))
                                        {
                                            strPar = xChild.InnerText.Trim();
                                            // Once bPar is set, every later instrText in the same
                                            // paragraph is first appended whole. After "MERGEFIELD
                                            // Name" has produced " Name,", a second instrText
                                            // "MERGEFIELD City" adds "MERGEFIELD City" and then "
                                            // City,". The cut below assumes the trimmed
                                            // instruction starts with the keyword.
                                            if (bPar)
                                            {
                                                strList += strPar;
                                            }
                                            if (strPar.Contains("MERGEFIELD"))
                                            {
                                                bPar = true;
                                                strList = strList + strPar.Substring("MERGEFIELD".Length, strPar.Length - "MERGEFIELD".Length) + ",";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Both outcomes store the same text. Trim removes the leading space left by
                    // the keyword cut, so " Name," ends as "Name,". A document without any
                    // MERGEFIELD yields the empty string.
                    if (bPar)
                    {
                        KsAnswer.KsAnswerTxt = strList.Trim();
                    }
                    else
                    {
                        KsAnswer.KsAnswerTxt = strList.Trim();
                    }
                }
                else if (wordEnum == WordDocumentEnum.GetAllFieldCode)
                {
                    // FieldCode is w:instrText. The instructions of every complex field in the
                    // body are joined in document order with no separator, so an instruction split
                    // over several runs comes back as one string. Simple fields, headers and
                    // footers are not included.
                    StringBuilder sb = new StringBuilder();

                    foreach (var f in xDoc.Body.Descendants<FieldCode>())
                    {
                        sb.Append(f.Text);
                    }

                    KsAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (wordEnum == WordDocumentEnum.GetAllHeaderFieldCode)
                {
                    StringBuilder sb = new StringBuilder();

                    // Header parts are reached through the relationships of the main document
                    // part, so every related header part is visited in the order the package lists
                    // them. Their field codes are joined without separators.
                    foreach (var h in xDoc.MainDocumentPart.HeaderParts)
                    {
                        foreach (var f in h.Header.Descendants<FieldCode>())
                        {
                            sb.Append(f.Text);
                        }
                    }

                    KsAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (wordEnum == WordDocumentEnum.GetAllHeaderInnerText)
                {
                    StringBuilder sb = new StringBuilder();

                    // Header InnerText joins all text of a header, including displayed field
                    // results. Several headers are joined with no separator, so headers "A" and
                    // "B" give "AB".
                    foreach (var h in xDoc.MainDocumentPart.HeaderParts)
                    {
                        sb.Append(h.Header.InnerText);
                    }

                    KsAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (wordEnum == WordDocumentEnum.PageNumberAtMarginPosition)
                {
                    // Looks at floating drawings in headers (wp:positionH) that are placed by
                    // alignment rather than by offset. For each one it appends the string form of
                    // RelativeFrom, an underscore and the alignment text. Positions given by an
                    // offset have no HorizontalAlignment child and are skipped. Entries are joined
                    // without separators.
                    StringBuilder sb = new StringBuilder();

                    foreach (var h in xDoc.MainDocumentPart.HeaderParts)
                    {
                        foreach (var e in h.Header.Descendants<HorizontalPosition>())
                        {
                            var hja = e.Descendants<HorizontalAlignment>().FirstOrDefault();

                            if (hja != null)
                            {
                                sb.Append(e.RelativeFrom.ToString() + "_" + hja.Text);
                            }
                        }
                    }

                    KsAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (wordEnum == WordDocumentEnum.GetAllFooterFieldCode)
                {
                    // Same as the header field-code branch, applied to every footer part.
                    StringBuilder sb = new StringBuilder();

                    foreach (var f in xDoc.MainDocumentPart.FooterParts)
                    {
                        foreach (var fdc in f.Footer.Descendants<FieldCode>())
                        {
                            sb.Append(fdc.Text);
                        }
                    }

                    KsAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (wordEnum == WordDocumentEnum.GetAllFooterInnerText)
                {
                    StringBuilder sb = new StringBuilder();

                    // Footer texts are joined without separators, in the order the package lists
                    // the footer parts.
                    foreach (var f in xDoc.MainDocumentPart.FooterParts)
                    {
                        sb.Append(f.Footer.InnerText);
                    }

                    KsAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (wordEnum == WordDocumentEnum.GetHeaderFirstJustification)
                {
                    // Returns at the first header paragraph with a non-blank justification, so the
                    // result depends on which header part the package lists first. If no header
                    // paragraph has a justification, ErrInfo is set and KsAnswerTxt is left as
                    // constructed.
                    StringBuilder sb = new StringBuilder();

                    foreach (var h in xDoc.MainDocumentPart.HeaderParts)
                    {
                        foreach (var xpar in h.Header.Descendants<Paragraph>())
                        {
                            if (xpar.ParagraphProperties != null && xpar.ParagraphProperties.Justification != null)
                            {
                                if (!string.IsNullOrWhiteSpace(xpar.ParagraphProperties.Justification.Val))
                                {
                                    KsAnswer.KsAnswerTxt = xpar.ParagraphProperties.Justification.Val;
                                    return KsAnswer;
                                }
                            }
                        }
                    }

                    KsAnswer.ErrInfo = "未找到GetHeaderFirstJustification";
                }
                #endregion
                else if (wordEnum == WordDocumentEnum.PageFind)
                {

                }
                else if (wordEnum == WordDocumentEnum.CoverFindAllAndNot)
                {
                    // Treats the paragraphs before the first paragraph holding a
                    // w:lastRenderedPageBreak as the cover page, and answers "true" if their text
                    // contains Find. Word writes that element when it lays out the document, so a
                    // file that was never laid out may have none and gets the description below
                    // instead.
                    int i;
                    int j;
                    int xParas = doc.Document.Body.Descendants<Paragraph>().Count();
                    int num1 = 0;
                    int num2 = xParas;
                    string STR = "";
                    int num3 = 0;
                    int bTag = 0;
                    int MinNum = num1;
                    int CountNum = num1;

                    //得到LastPageBreak的Paragraph
                    for (i = CountNum; i <num2; i++)
                    {
                        // Paragraph indexes come from Descendants, so paragraphs inside tables and
                        // text boxes are counted as well, in document order.
                        if (doc.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(i).Descendants<LastRenderedPageBreak>().FirstOrDefault() != null)
                        {
                            num3 = i;
                            bTag = 1;
                            break;
                        }
                    }

                    //没有未找到分割符号，题目不符合要求
                    if (bTag == 0)
                    {
                        KsAnswer.KsAnswerDescription = "未按要求将封面单独占用一页";
                        return KsAnswer;
                    }

                    //如果第一页只出现过前半段题干
                    for (i = MinNum; i < num3; i++)
                    {

                        // Only direct w:r children are read, so text in runs nested under
                        // hyperlinks or other containers is left out of STR. The paragraph holding
                        // the break is excluded entirely, even its text before the break. A break
                        // in the first paragraph leaves STR empty.
                        int n = doc.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements.Count;

                        for (j = 0; j < n; j++)
                        {
                            if (doc.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements.GetItem(j).LocalName.Equals("r"))
                            {
                                OpenXmlElement text = doc.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements.GetItem(j);
                                STR = STR + text.InnerText;
                            }
                        }

                    }

                    // string.Contains is ordinal and case-sensitive, so Find must match the cover
                    // text exactly as typed.
                    if (STR.Contains(this.Find))
                    {
                        KsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        KsAnswer.KsAnswerTxt = "false";
                    }
                }
                else if (wordEnum == WordDocumentEnum.FindSectionType)
                {
                    // Finds the first table among the body's top-level children and checks the
                    // paragraphs next to it for a section type equal to Find. The order is one
                    // after, one before, two after, then two before. The first hit sets bTag, and
                    // the remaining checks are skipped.
                    int xParasFoot = 0;
                    int xParas = doc.Document.Body.ChildElements.Count();
                    int num1 = 0;
                    int num2 = xParas;
                    int num3 = 0;
                    int bTag = 0;
                    int MinNum = num1;
                    int CountNum = num1;

                    //得到表格对象的位置
                    for (int i = CountNum; i < num2; i++)
                    {

                        // Only direct children of the body are scanned, so a table nested inside
                        // another element is not found. num3 is the table's index among all
                        // top-level children, paragraphs and tables alike.
                        if (doc.Document.Body.ChildElements.ElementAtOrDefault(i).LocalName.Equals("tbl"))
                        {
                            num3 = i;
                            bTag = 1;
                            break;
                        }
                    }

                    //没有未找到分割符号，题目不符合要求
                    if (bTag == 0)
                    {
                        // With xParasFoot at 0 this condition holds, so a document without a
                        // top-level table gets this description and no answer text.
                        if (xParasFoot == 0)
                        {
                            KsAnswer.KsAnswerDescription = "未设置过图表";
                            return KsAnswer;
                        }
                    }
                    else
                    {
                        bTag = 0;
                        // ElementAtOrDefault returns null past the end, so a table last in the
                        // body throws on LocalName.
                        if (doc.Document.Body.ChildElements.ElementAtOrDefault(num3 + 1).LocalName.Equals("p"))
                        {
                            OpenXmlElement BTX = doc.Document.Body.ChildElements.ElementAtOrDefault(num3 + 1);
                            if (BTX.Descendants<SectionType>().FirstOrDefault() != null)
                            {

                                // SectionType lives in the w:sectPr under a paragraph's
                                // properties, the paragraph that closes a section. Its value's
                                // string form is compared case-sensitively with Find.
                                if (BTX.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(this.Find))
                                {
                                    bTag = 1;
                                }
                            }
                        }

                        if (bTag == 0)
                        {
                            // num3 > 0 keeps the index from going negative when the table is the
                            // first body child; num3 > 1 does the same for the two-before check.
                            if (num3 > 0 && doc.Document.Body.ChildElements.ElementAtOrDefault(num3 - 1).LocalName == "p")
                            {
                                OpenXmlElement BTX = doc.Document.Body.ChildElements.ElementAtOrDefault(num3 - 1);
                                if (BTX.Descendants<SectionType>().FirstOrDefault() != null)
                                {

                                    if (BTX.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(this.Find))
                                    {
                                        bTag = 1;
                                    }
                                }
                            }
                        }

                        if (bTag == 0)
                        {
                            if (doc.Document.Body.ChildElements.ElementAtOrDefault(num3 + 2).LocalName == "p")
                            {
                                OpenXmlElement BTX = doc.Document.Body.ChildElements.ElementAtOrDefault(num3 + 2);
                                if (BTX.Descendants<SectionType>().FirstOrDefault() != null)
                                {

                                    if (BTX.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(this.Find))
                                    {
                                        bTag = 1;
                                    }
                                }

                            }

                            if (bTag == 0)
                            {
                                if (num3 > 1 && doc.Document.Body.ChildElements.ElementAtOrDefault(num3 - 2).LocalName == "p")
                                {
                                    OpenXmlElement BTX = doc.Document.Body.ChildElements.ElementAtOrDefault(num3 - 2);
                                    if (BTX.Descendants<SectionType>().FirstOrDefault() != null)
                                    {

                                        if (BTX.Descendants<SectionType>().FirstOrDefault().Val.Value.ToString().Equals(this.Find))
                                        {
                                            bTag = 1;
                                        }
                                    }

                                }

                            }
                        }
                    }

                    // The answer is "true" only when one of the checked neighbours carried the
                    // requested section type.
                    if (bTag == 1)
                    {
                        KsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        KsAnswer.KsAnswerTxt = "false";
                    }



                }
                else if (wordEnum == WordDocumentEnum.FindStyleName)
                {
                    // Find_Result holds the expected style name as GetStyleName renders it, for
                    // example "标题 1" for the built-in "heading 1". Find is the text to look for.
                    // The answer is "true" if any paragraph with that style contains Find.
                    string StrStyleName = this.Find_Result;
                    int xParas = doc.Document.Body.Descendants<Paragraph>().Count();
                    int num1 = 0;
                    int bTag = 0;
                    int num2 = xParas;
                    int MinNum = num1;
                    for (int i = MinNum; i < num2; i++)
                    {
                        string styleId = "";
                        string StrTmp = "";
                        string StrInnerText = "";
                        Paragraph paragraph = doc.Document.Body.Descendants<Paragraph>().ElementAtOrDefault(i);
                        // The first ParagraphStyleId anywhere under the paragraph is used, which
                        // is normally the w:pStyle in its own properties. The id is turned into a
                        // name before comparing, so a style whose id differs from its name still
                        // matches.
                        if (paragraph.Descendants<ParagraphStyleId>().FirstOrDefault() != null)
                        {
                            styleId = paragraph.Descendants<ParagraphStyleId>().FirstOrDefault().Val.Value.ToString();
                            StrTmp = GetStyleNameById(styleId, doc);
                        }
                        else
                        {
                            // Paragraphs without an explicit style use the paragraph-type style
                            // which is marked default.
                            StrTmp = GetDefaultStyleName("Paragraph", doc);
                        }
                        if (StrTmp == StrStyleName)
                        {
                            StrInnerText = paragraph.InnerText;
                            // IndexOf(string) is case-sensitive. The first paragraph that matches
                            // both style and text ends the scan.
                            if (StrInnerText.IndexOf(this.Find) > -1)
                            {
                                bTag = 1;
                                break;
                            }
                        }
                    }

                    if (bTag == 1)
                    {
                        KsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        KsAnswer.KsAnswerTxt = "false";
                    }
                }
                else if (wordEnum == WordDocumentEnum.FindHyperlinkAddress)
                {
                    //如果不存在超链接
                    if (doc.Document.Body.Descendants<Hyperlink>().FirstOrDefault() == null)
                    {
                        // With no w:hyperlink element present, links may exist only as HYPERLINK
                        // fields. A paragraph qualifies if one of its w:t elements contains Find
                        // and one of its field instructions contains Find_Result, both compared in
                        // lower case. Find must fall inside a single w:t, so display text split
                        // across runs may not match.
                        foreach (var paragraph in xDoc.Body.Descendants<Paragraph>())
                        {
                            foreach (var text in paragraph.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>())
                            {
                                if (text.Text.ToLower().Contains(this.Find.ToLower()))
                                {
                                    foreach (var f in paragraph.Descendants<FieldCode>())
                                    {
                                        if (f.Text.ToLower().Contains(this.Find_Result.ToLower()))
                                        {
                                            KsAnswer.KsAnswerTxt = "true";
                                            return KsAnswer;
                                        }
                                    }
                                }
                            }
                        }
                        KsAnswer.KsAnswerTxt = "false";
                        return KsAnswer;
                    }

                    // When hyperlink elements exist, the field-based form is not examined at all.
                    // Each hyperlink must have an address containing Find_Result and display text
                    // containing Find, both compared case-insensitively.
                    int xParas = doc.Document.Body.Descendants<Hyperlink>().Count();
                    int num1 = 0;
                    int num2 = xParas;
                    int bTag = 0;
                    int MinNum = num1;
                    int CountNum = MinNum;
                    Hyperlink hyplk = new Hyperlink();
                    for (int i = MinNum; i < num2; i++)
                    {
                        string id = "";
                        string uri = "";
                        string valText = "";

                        hyplk = doc.Document.Body.Descendants<Hyperlink>().ElementAtOrDefault(i);

                        // Hyperlinks without r:id, such as links to bookmarks inside the document,
                        // are skipped. The id names a relationship of the main part, and
                        // OriginalString gives its target as written there.
                        if (hyplk.Id != null)
                        {
                            id = hyplk.Id.Value.ToString();
                            ReferenceRelationship relation = doc.GetReferenceRelationship(id);
                            uri = relation.Uri.OriginalString;
                            if (!string.IsNullOrEmpty(uri) && uri.ToLower().Contains(this.Find_Result.ToLower()))
                            {
                                valText = hyplk.InnerText;
                                if (!string.IsNullOrEmpty(valText) && valText.ToLower().IndexOf(this.Find.ToLower()) > -1)
                                {
                                    bTag = 1;
                                    break;
                                }
                            }
                        }
                    }

                    if (bTag == 1)
                    {
                        KsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        KsAnswer.KsAnswerTxt = "false";
                    }
                }
                else if (wordEnum == WordDocumentEnum.FindFootnoteReference)
                {
                    if (doc.Document.Body.Descendants<FootnoteReference>().FirstOrDefault() == null)
                    {
                        KsAnswer.KsAnswerDescription = "文档内未设置过脚注，而题目要求设置。";
                        return KsAnswer;
                    }

                    // For each footnote reference in the body, find the footnote with the same id.
                    // If that footnote's text contains Find_Result, read the paragraph holding the
                    // reference and test whether the text of the runs before an empty-text run
                    // contains Find. Any success ends all loops with "true".
                    int xParas = doc.Document.Body.Descendants<FootnoteReference>().Count();
                    int ParaNumb = 0;
                    int num1 = 0;
                    int num2 = xParas;
                    int bTag = 0;
                    int MinNum = num1;
                    int CountNum = MinNum;
                    Paragraph paragraph = new Paragraph();
                    int NumTmp = 0;

                    for (int i = MinNum; i < num2; i++)
                    {
                        if (bTag == 1)
                        {
                            break;
                        }

                        string indexTxt = "";
                        string footId = "";
                        string valText = "";
                        string strTxtMerge = "";
                        //如果存在脚注
                        FootnoteReference foot = doc.Document.Body.Descendants<FootnoteReference>().ElementAtOrDefault(i);
                        //如果 确实存在脚注序号
                        if (foot.Id != null)
                        {
                            indexTxt = foot.Id.Value.ToString();
                            // Count() counts every child of w:footnotes, which include the
                            // separator footnotes. Each child is cast to Footnote, and ids are
                            // compared as strings, so reference id 1 matches footnote "1".
                            int footsL = doc.FootnotesPart.Footnotes.Count();
                            for (ParaNumb = 0; ParaNumb < footsL; ParaNumb++)
                            {
                                if (bTag == 1)
                                {
                                    break;
                                }

                                DocumentFormat.OpenXml.Wordprocessing.Footnote footer = (DocumentFormat.OpenXml.Wordprocessing.Footnote)doc.FootnotesPart.Footnotes.ElementAtOrDefault(ParaNumb);

                                if (footer.Id != null)
                                {
                                    footId = footer.Id.Value.ToString();

                                    //如果脚注序号对应
                                    if (indexTxt == footId)
                                    {
                                        valText = footer.InnerText;

                                        //如果查找结果 的内容部分 正确
                                        if (valText.ToLower().IndexOf(this.Find_Result.ToLower()) > -1)
                                        {
                                            //找到脚注在文档中的位置
                                            paragraph = (DocumentFormat.OpenXml.Wordprocessing.Paragraph)foot.Parent.Parent;
                                            // The paragraph comes from foot.Parent.Parent, which
                                            // assumes the layout w:p > w:r > w:footnoteReference.
                                            if (paragraph != null)
                                            {
                                                NumTmp = paragraph.Descendants<Run>().Count();
                                                //找到横线
                                                for (int k = 0; k < NumTmp; k++)
                                                {
                                                    var xr = paragraph.Descendants<Run>().ElementAtOrDefault(k);
                                                    // A run with empty InnerText is typically the run
                                                    // holding only the reference mark, since
                                                    // w:footnoteReference carries an id and no text.
                                                    // Example: runs "See ", "the list" and then the mark
                                                    // give "See the list", which contains Find "list".
                                                    // strTxtMerge is reset only per reference, so a
                                                    // second empty run appends the earlier runs' text
                                                    // again. An empty run at position 0 is ignored.
                                                    if (xr.InnerText == "")
                                                    {
                                                        if (k != 0)
                                                        {
                                                            // 在横线之前的位置，将运行的文本拼接成一个字符串
                                                            for (int t = 0; t < k; t++)
                                                            {
                                                                xr = paragraph.Descendants<Run>().ElementAtOrDefault(t);
                                                                strTxtMerge += xr.InnerText.ToString();
                                                            }

                                                            if (strTxtMerge.ToLower().IndexOf(this.Find.ToLower()) > -1)
                                                            {
                                                                bTag = 1;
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
                        }
                    }

                    if (bTag == 1)
                    {
                        KsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        KsAnswer.KsAnswerTxt = "false";
                    }

                }
                else if (wordEnum == WordDocumentEnum.DocumentTheme)
                {
                    // Returns the name attribute of the theme element in the theme part as the
                    // answer text.
                    DocumentFormat.OpenXml.Drawing.Theme oTheme = doc.ThemePart.Theme;
                    KsAnswer.KsAnswerTxt = oTheme.Name.ToString();
                }
                else
                {
                    // The remaining keys, including ParaTitleFind, ParaTitleOnlyFind and
                    // ParaTitleNotFont, walk every paragraph of the body. A key not handled by any
                    // sub-branch below builds each paragraph's text and sets nothing.
                    Body xBody = xDoc.Body;//获得文档的题干
                    int ParaCount = xBody.Descendants<Paragraph>().Count(); //统计文档的整体段落个数
                    int MinNum = 0;
                    for (int i = MinNum; i < ParaCount; i++)
                    {
                        string TxtTmp = "";
                        if (xBody.Descendants<Paragraph>().ElementAtOrDefault(i).Descendants<DocumentFormat.OpenXml.Vml.TextBox>() != null)
                        {
                            // The paragraph's w:t texts, nested ones included, are trimmed one by
                            // one and joined, and then all spaces are removed. Pieces "Chapter "
                            // and "One" give "ChapterOne", so Find needs no spaces for an exact
                            // match.
                            int nTemp = xBody.Descendants<Paragraph>().ElementAtOrDefault(i).Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().Count();
                            for (int j = 0; j < nTemp; j++)
                            {
                                TxtTmp += xBody.Descendants<Paragraph>().ElementAtOrDefault(i).Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().ElementAtOrDefault(j).Text.ToString().Trim();
                            }
                            if (TxtTmp != "")
                            {
                                TxtTmp = TxtTmp.Replace(" ", "");
                            }
                            if (wordEnum == WordDocumentEnum.ParaTitleFind)
                            {
                                // ParaTitleFind needs whole-text equality ignoring case, while
                                // ParaTitleOnlyFind below needs only case-sensitive containment.
                                // Both write only "true", and later paragraphs never reset it, so
                                // one match anywhere is enough.
                                if (TxtTmp.ToLower().Equals(this.Find.ToLower(), StringComparison.OrdinalIgnoreCase))
                                {
                                    KsAnswer.KsAnswerTxt = "true";
                                }
                            }
                            else if (wordEnum == WordDocumentEnum.ParaTitleOnlyFind)
                            {
                                if (TxtTmp.IndexOf(this.Find) > -1)
                                {
                                    KsAnswer.KsAnswerTxt = "true";
                                }
                            }
                            else if (wordEnum == WordDocumentEnum.ParaTitleNotFont)
                            {
                                // A paragraph whose text contains Find (case-insensitive) and
                                // whose paragraph-mark run properties carry RunFonts supplies the
                                // target East Asian font. The answer is "true" only if no other
                                // paragraph's mark properties use that same font. Example: the
                                // title in font X and the others in Y gives "true"; one more
                                // paragraph in X resets bTag to 0.
                                int bTag=0;
                                ParagraphProperties paraPr = null;
                                string TargetAsian = "";
                                if (TxtTmp.ToLower().Contains(this.Find.ToLower()))
                                {
                                    paraPr = xBody.Descendants<Paragraph>().ElementAtOrDefault(i).ParagraphProperties;
                                    if (paraPr!=null)
                                    {
                                        // ParagraphMarkRunProperties may be null when paragraph
                                        // properties exist without mark properties; such
                                        // paragraphs are skipped.
                                        if (paraPr.ParagraphMarkRunProperties != null && paraPr.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault() != null)
                                        {
                                            TargetAsian = paraPr.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault().EastAsia.Value;
                                            bTag = 1;
                                        }
                                    }

                                }
                                // The outer loop variable is reused here and restored after this
                                // inner scan, so the outer loop goes on with the next
                                // paragraph.
                                int ii = i;
                                // Only paragraph-mark run properties are compared; fonts set on
                                // individual runs are never read.
                                for (i = MinNum; i < ParaCount; i++)
                                {
                                    if (i == ii)
                                    {
                                        // Skips the target paragraph.
                                        continue;
                                    }
                                    paraPr = xBody.Descendants<Paragraph>().ElementAtOrDefault(i).ParagraphProperties;
                                    if (paraPr != null)
                                    {
                                        if (paraPr.ParagraphMarkRunProperties != null && paraPr.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault() != null)
                                        {
                                            if(paraPr.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault().EastAsia!=null)
                                            {
                                                string TmpNum = paraPr.ParagraphMarkRunProperties.Descendants<RunFonts>().FirstOrDefault().EastAsia.Value;
                                                if (TmpNum == TargetAsian)
                                                {
                                                    bTag = 0;
                                                }
                                            }
                                        }
                                    }
                                }
                                i = ii;
                                if (bTag==1)
                                {
                                    KsAnswer.KsAnswerTxt = "true";
                                }

                            }
                        }
                    }
                }
            }


            return KsAnswer;
        }

        #endregion

        #region 功能点内的辅助方法
        /// <summary>
        /// 通过StyleType的值得到样式名称：：正文，标题N等
        /// </summary>
        /// <param name="StyleType"></param>
        /// <returns></returns>
        private string GetDefaultStyleName(string StyleType, MainDocumentPart dpart)
        {
            // Returns the mapped name of the style of type StyleType if it carries the default
            // attribute; otherwise an empty string.
            string StrStyleName = "";
            // Only the attribute's presence is tested, so w:default="0" also counts. The loop does
            // not break, so the last matching style wins. Type is compared through its XML text,
            // such as "paragraph", ignoring case, which is why the caller can pass "Paragraph".
            string BackStrTmp = "";
            //得到word所有样式相关的对象
            DocumentFormat.OpenXml.Wordprocessing.Styles oStyles = dpart.StyleDefinitionsPart.Styles;
            //取得Data下所有样式对象
            int n = oStyles.Elements<Style>().Count();
            // A styles part without w:style children gives an empty name, which then only matches
            // an empty expected name.
            if (n == 0)
            {
                return string.Empty;
            }
            Style oStyle = null;
            for (int t = 0; t < n; t++)
            {
                oStyle = oStyles.Elements<Style>().ElementAtOrDefault(t);

                if (oStyle.Type != null && oStyle.Type.InnerText.Equals(StyleType, StringComparison.OrdinalIgnoreCase))
                {
                    //得到默认段落样式的 名称
                    if (oStyle.Default != null)
                    {
                        // The name passes through GetStyleName, so "Normal" stays "Normal" while
                        // "heading 1" would come back in its mapped form.
                        StrStyleName = oStyle.StyleName.Val.ToString();
                        BackStrTmp = GetStyleName(StrStyleName);
                    }


                }

            }
            return BackStrTmp;
        }

        /// <summary>
        /// 通过StyleName的值得到样式名称：：正文，标题N等
        /// </summary>
        /// <param name="StyleName"></param>
        /// <returns></returns>
        private string GetStyleNameById(string StyleName, MainDocumentPart dpart)
        {

            // Matches w:styleId exactly and case-sensitively, takes the first matching style's
            // w:name, and maps it through GetStyleName. Example: id "Heading2" named "heading 2"
            // gives "标题 2". No matching id gives an empty string.
            string StrStyleName = "";
            int bTag = 0;
            //得到word所有样式相关的对象
            DocumentFormat.OpenXml.Wordprocessing.Styles oStyles = dpart.StyleDefinitionsPart.Styles;
            //取得Data下所有样式对象
            int n = oStyles.Elements<Style>().Count();
            if (n == 0)
            {
                return string.Empty;
            }
            Style oStyle = null;
            for (int t = 0; t < n; t++)
            {
                oStyle = oStyles.Elements<Style>().ElementAtOrDefault(t);

                if (oStyle.StyleId.ToString().Equals(StyleName))
                {

                    bTag = 1;
                    StrStyleName = oStyle.StyleName.Val.ToString();
                    break;
                }
            }
            string BackStrTmp = "";
            if (bTag == 1)
            {
                BackStrTmp = GetStyleName(StrStyleName);
            }
            return BackStrTmp;
        }

        /// <summary>
        /// Maps the built-in w:name values "toc 1" to "toc 9" and "heading 1" to "heading 9" to the
        /// names used in Find_Result. Every other name, custom styles included, is returned
        /// unchanged. Matching is exact, so "Heading 1" with a capital H is not mapped.
        /// </summary>
        private string GetStyleName(string styleName)
        {
            string StyleTmp = styleName;
            switch (styleName)
            {
                case "toc 1":
                    StyleTmp = "目录 1";
                    break;
                case "toc 2":
                    StyleTmp = "目录 2";
                    break;
                case "toc 3":
                    StyleTmp = "目录 3";
                    break;
                case "toc 4":
                    StyleTmp = "目录 4";
                    break;
                case "toc 5":
                    StyleTmp = "目录 5";
                    break;
                case "toc 6":
                    StyleTmp = "目录 6";
                    break;
                case "toc 7":
                    StyleTmp = "目录 7";
                    break;
                case "toc 8":
                    StyleTmp = "目录 8";
                    break;
                case "toc 9":
                    StyleTmp = "目录 9";
                    break;
                case "heading 1":
                    StyleTmp = "标题 1";
                    break;
                case "heading 2":
                    StyleTmp = "标题 2";
                    break;
                case "heading 3":
                    StyleTmp = "标题 3";
                    break;
                case "heading 4":
                    StyleTmp = "标题 4";
                    break;
                case "heading 5":
                    StyleTmp = "标题 5";
                    break;
                case "heading 6":
                    StyleTmp = "标题 6";
                    break;
                case "heading 7":
                    StyleTmp = "标题 7";
                    break;
                case "heading 8":
                    StyleTmp = "标题 8";
                    break;
                case "heading 9":
                    StyleTmp = "标题 9";
                    break;
            }

            return StyleTmp;
        }
        #endregion
    }
}
