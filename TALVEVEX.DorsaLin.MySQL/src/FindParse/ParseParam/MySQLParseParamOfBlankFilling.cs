/*
 * Extracts a blank-filling answer from a candidate's file in one of three ways chosen by PropKey:
 * a word at a given line and word position, the first capture group of a regex applied to one
 * line, or a whole-file regex test. The incoming string is split on '|', and its first field is
 * the folder that is combined with SQLFileName to locate the file. After the split, every failure
 * is reported through ErrInfo on the returned answer rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MySQL.FindParse.DBPropKey;
using System.IO;
using TALVEVEX.DorsaLin.Log;
using System.Text.RegularExpressions;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MySQL.MySQLCommon;

namespace TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam
{
    public class MySQLParseParamOfBlankFilling : MySQLParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("MySQLParseParamOfBlankFilling");

        /// <summary>
        /// sql文件名。
        /// 当这里使用文件名（并非路径，只是文件名）是为了保持XML文件与路径的无关性,这样可保持相对应用程序路径的相对性，
        /// 而省去了对绝对路径的依赖
        /// </summary>
        public string SQLFileName { get; set; }
        /// <summary>
        /// 1.按行获得所挖空字符阿。
        /// 2.查找正则表达式时，从Row行开始匹配
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 按行获得所挖空字符串时专用,
        /// </summary>
        public int Col { get; set; }
        /// <summary>
        /// 正则表达式字符串
        /// </summary>
        public string RegexStr { get; set; }

        /// <summary>
        /// (1).GetBlankByRowCol：取文件第Row行中以空格分隔的第Col个单词。
        /// (2).GetBlankByRowAndRegex：用正则表达式RegexStr匹配文件第Row行，返回第一个分组的值。
        /// (3).IsFileTextMatchRegex：文件全部内容匹配正则表达式RegexStr时返回"true"。
        /// </summary>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        /// <exception cref="FindParseException"/>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            string[] strArrSplit;

            // A null or non-string argument returns null instead of an answer with ErrInfo set, so
            // the caller gets no error text.
            if (obj == null || obj as string == null)
            {
                log.Fatal("XML文件的FileName为空，程序返回。");
                return null;
            }
            // The string must contain at least one '|'. Otherwise reading the second field throws
            // IndexOutOfRangeException, which no try block here covers. Only the first field is
            // used by the branches below.
            strArrSplit = obj.ToString().Split(MySQLConst.FilePathAndConnStrSplitChar);
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string questResourcePath = strArrSplit[0];
            string connectionStr = strArrSplit[1];

            
            MySQLBlankFillingEnum msEnum = MySQLBlankFillingEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "getblankbyrowcol" selects GetBlankByRowCol. An unknown
                // or null key throws here and falls back to NotSupport.
                msEnum = (MySQLBlankFillingEnum)Enum.Parse(typeof(MySQLBlankFillingEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                msEnum = MySQLBlankFillingEnum.NotSupport;
            }
            if (msEnum == MySQLBlankFillingEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            if (msEnum == MySQLBlankFillingEnum.GetBlankByRowCol)//根据行列获得字符串
            {
                #region try
                try
                {
                    string srcFilePath = Path.Combine(questResourcePath, this.SQLFileName);
                    if (!File.Exists(srcFilePath))
                    {
                        ksAnswer.ErrInfo = "找不到文件:" + srcFilePath;
                        return ksAnswer;
                    }
                    // Encoding.Default is the system's ANSI code page, so non-ASCII text is
                    // decoded with that code page.
                    string[] reaAllLines = File.ReadAllLines(srcFilePath, Encoding.Default);

                    // Row is zero-based: Row = 2 reads the third line and needs at least three
                    // lines in the file.
                    if (reaAllLines.Count() < (this.Row + 1))
                    {
                        ksAnswer.ErrInfo = string.Format("Row：{0},文件的行数:{1},超出索引", Row, reaAllLines.Count());
                        return ksAnswer;
                    }
                    string srcLineStr = reaAllLines[this.Row];
                    string[] wordArray = srcLineStr.Split(new string[] { " ", "　" }, StringSplitOptions.RemoveEmptyEntries);
                    if (wordArray.Count() < (this.Col + 1))
                    {
                        ksAnswer.ErrInfo = string.Format("Col：{0},单词数:{1},超出索引", Col, wordArray.Count());
                        return ksAnswer;
                    }
                    ksAnswer.KsAnswerTxt = wordArray[this.Col];
                }
                #endregion
                #region catch
                catch (Exception ex)
                {
                    log.Debug("msEnum == MySQLBlankFillingEnum.GetBlankByRowCol" + ex.Message);
                    ksAnswer.ErrInfo = ex.Message;
                    return ksAnswer; 
                }
                #endregion
            }
            else if (msEnum == MySQLBlankFillingEnum.GetBlankByRowAndRegex)//根据行，正则表达式获得字符串
            {
                #region try
                try
                {
                    string srcFilePath = Path.Combine(questResourcePath, this.SQLFileName);
                    if (!File.Exists(srcFilePath))
                    {
                        ksAnswer.ErrInfo = "找不到文件:" + srcFilePath;
                        return ksAnswer;
                    }
                    string[] readAllLinesArr = File.ReadAllLines(srcFilePath, Encoding.Default);
                    if (readAllLinesArr.Count() < (this.Row + 1))
                    {
                        ksAnswer.ErrInfo = string.Format("Row：{0},文件的行数:{1},超出索引", this.Row, readAllLinesArr.Count());
                        return ksAnswer;
                    }
                    string srcLineStr = readAllLinesArr[this.Row];

                    // Only the first match on the chosen line is used. A pattern without a capture
                    // group yields an empty string, not an error, and an invalid or null pattern
                    // throws here and ends in ErrInfo through the catch. For example,
                    // "from\s+(\w+)" on "select * from Student" returns "Student".
                    Regex srcReg = new Regex(RegexStr, RegexOptions.IgnoreCase);
                    Match srcMatch = srcReg.Match(srcLineStr);
                    if (srcMatch.Success)
                        ksAnswer.KsAnswerTxt = srcMatch.Groups[1].ToString().Trim();
                    else
                        ksAnswer.ErrInfo = string.Format("正则表达式匹配失败,SrcStr:{0},RegexStr:{1}", srcLineStr, RegexStr);
                    return ksAnswer;
                }
                #endregion
                #region catch
                catch (Exception ex)
                {
                    log.Debug("msEnum == MySQLBlankFillingEnum.GetBlankByRowAndRegex" + ex.Message);
                    ksAnswer.ErrInfo = ex.Message;
                    return ksAnswer; 
                }
                #endregion
            }
            else if (msEnum == MySQLBlankFillingEnum.IsFileTextMatchRegex)//文件全部文本是否匹配正则表达式
            {
                #region try
                try
                {
                    string srcFilePath = Path.Combine(questResourcePath, this.SQLFileName);
                    if (!File.Exists(srcFilePath))
                    {
                        ksAnswer.ErrInfo = "找不到文件:" + srcFilePath;
                        return ksAnswer;
                    }

                    // The pattern is tested against the whole file text and can match anywhere
                    // unless it is anchored. A match is reported as the literal text "true".
                    Regex srcReg = new Regex(RegexStr, RegexOptions.IgnoreCase);
                    string srcFileText = File.ReadAllText(srcFilePath, Encoding.Default);
                    // No match leaves KsAnswerTxt unset and puts both the pattern and the entire
                    // file content into ErrInfo.
                    if (srcReg.IsMatch(srcFileText))
                        ksAnswer.KsAnswerTxt = "true";
                    else
                        ksAnswer.ErrInfo = string.Format("不匹配,正则表达式为:{0},文件内容为：{1}", RegexStr, srcFileText);
                    return ksAnswer;
                }
                #endregion
                #region catch
                catch (Exception ex)
                {
                    log.Debug("msEnum == MySQLBlankFillingEnum.IsFileTextMatchRegex" + ex.Message);
                    ksAnswer.ErrInfo = ex.Message;
                    return ksAnswer; 
                }
                #endregion
            }
            // Reached after a successful GetBlankByRowCol. A parsed key not handled above also
            // ends here, with neither text nor error set.
            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            // Summary of this point's settings for logs; Row and Col print as 0 when they were not
            // given in the XML.
            return "属性键:'" + PropKey + "';SQL文件名:'" + SQLFileName + "';行:" + Row + ";列:" + Col + ";正则表达式:'" + RegexStr + "'";
        }
    }
}
