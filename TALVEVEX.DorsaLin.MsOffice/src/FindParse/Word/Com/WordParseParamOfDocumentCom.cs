/*
 * Answers one grading query about a Word document opened through COM interop and returns the
 * result as a string answer. The query's property key is parsed without regard to case into
 * WordDocumentEnum, and that value picks the check. Text searches go through FindTextOfAllDoc,
 * which walks the paragraphs in order; a page number of -1 means any page. The file check joins
 * the document's folder with the Find value. Boolean results are lower-cased to "true" or "false"
 * so they compare as plain text, and an unknown key gives an error answer instead of an exception.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using System.Reflection;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public class WordParseParamOfDocumentCom : AbstractWordParseParamOfDocument
    {
        private ILogger log = LoggerClient.GetLogger("WordParseParamOfDocumentCom");

        private const string PAGENUM = "PageNum";

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as-cast gives null both for a null obj and for any other type, so either case
            // ends in the exception.
            _Document doc = obj as _Document;
            if (doc == null)
                throw new IllegalMarkParamException("WordParseParamOfDocumentCom", "不是要求的MSWord._Document类型！");
            WordDocumentEnum prop = WordDocumentEnum.NotSupport;
            // Enum.Parse throws on a null or unmatched key, and the catch turns every such failure
            // into NotSupport so the switch falls through to default.
            try
            {
                prop = (WordDocumentEnum)Enum.Parse(typeof(WordDocumentEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = WordDocumentEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            string msg;
            // Find is boxed into an object because Find.Execute takes each of its arguments by ref
            // as an object.
            object findText = Find;
            switch (prop)
            {
                case WordDocumentEnum.Find:
                    answer.KsAnswerTxt = FindTextOfAllDoc(doc, ref findText, -1, out msg).ToString().ToLower();
                    answer.KsAnswerDescription = msg;
                    break;
                case WordDocumentEnum.PageFind:
                    answer.KsAnswerTxt = FindTextOfAllDoc(doc, ref findText, PageIndex, out msg).ToString().ToLower();
                    answer.KsAnswerDescription = msg;
                    break;
                case WordDocumentEnum.FindFiles:
                    // doc.Path is the folder of the saved document; when it is empty, IsExistFile
                    // returns false.
                    answer.KsAnswerTxt = IsExistFile(doc.Path, Find).ToString().ToLower();
                    break;
                case WordDocumentEnum.SectionsCount:
                    answer.KsAnswerTxt = doc.Sections.Count.ToString();
                    break;
                case WordDocumentEnum.TotalPages:
                    answer.KsAnswerTxt = doc.ComputeStatistics(WdStatistic.wdStatisticPages).ToString();
                    break;
                case WordDocumentEnum.ProtectionType:
                    answer.KsAnswerTxt = doc.ProtectionType.ToString();
                    break;
                case WordDocumentEnum.IsStyleExist:
                    bool exist = false;
                    // Comparison is exact and case-sensitive against the local style name, and the
                    // loop keeps going after a match because it only ORs into the flag.
                    foreach (Style style in doc.Styles)
                        exist |= style.NameLocal == Find;
                    answer.KsAnswerTxt = exist.ToString().ToLower();
                    break;
                case WordDocumentEnum.GetAllFieldCode:
                    string codes = "";
                    // Each field code is trimmed and followed by a semicolon, so two fields give
                    // "A;B;" and a document with no fields gives an empty string.
                    foreach (Field field in doc.Fields)
                        codes += field.Code.Text.Trim() + ";";
                    answer.KsAnswerTxt = codes;
                    break;
                default:
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }

        #region 获取题库的值

        /// <summary>
        /// 文件是否存在
        /// </summary>
        private bool IsExistFile(string filePath, string fileName)
        {
            // If either part is null or empty the method returns false without touching the disk.
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            return File.Exists(Path.Combine(filePath, fileName));
        }

        /// <summary>
        /// 给一定的页中的函数
        /// </summary>
        private bool FindTextOfAllDoc(_Document doc, ref object findText, int givenPageIndex, out string msg)
        {
            // Missing.Value leaves every optional COM parameter of Find.Execute at Word's default.
            object missing = Missing.Value;

            // Word collections are 1-based, so i runs from 1 to the paragraph count, which is read
            // once into p.
            for (int p = doc.Paragraphs.Count, i = 1; i <= p; i++)
            {
                // get the contents of the paragraph range   
                Range pgrAlphaItem = doc.Paragraphs[i].Range;

                // Clearing formatting first stops format criteria left on the Find object from
                // narrowing a plain text search.
                pgrAlphaItem.Find.ClearFormatting();

                // Execute searches only inside this paragraph's range, and on success the range
                // shrinks to the match, so the page read next is the page of the found text.
                if (pgrAlphaItem.Find.Execute(ref findText,
                          ref missing, ref missing, ref missing, ref missing,
                          ref missing, ref missing, ref missing, ref missing,
                          ref missing, ref missing, ref missing, ref missing, ref missing, ref missing) == true)
                {
                    int pageIndex = (int)pgrAlphaItem.get_Information(WdInformation.wdActiveEndPageNumber);
                    // Only the first match in each paragraph is tested. If it is on another page,
                    // the search moves on to the next paragraph; for example, with page 3 given, a
                    // hit on page 2 is skipped.
                    if (givenPageIndex == -1 || pageIndex == givenPageIndex)
                    {
                        msg = string.Concat("找到'", findText.ToString(), "'");

                        return true;
                    }
                }
            }

            // Reached only when no paragraph gave a match on the requested page.
            msg = "在页(" + givenPageIndex.ToString() + ")中未找到'" + findText.ToString() + "'.";

            return false;
        }
        #endregion
    }
}
