/*
 * Scores an office-software answer group by group. Each group's answer file is located under the
 * answer directory, and empty or over-10 MB files are rejected. The file is opened through Office
 * COM automation or the Open XML SDK, every score point is run against the opened object, and then
 * the document and application are closed. Opened applications and packages live in instance
 * fields between GetOperObjectByType and CloseApp, which runs after each group. COM start-up
 * failures with known messages are retried once. The answer-state methods list each group's
 * distinct file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using TALVEVEX.DorsaLin.AnswerState;

namespace TALVEVEX.DorsaLin.MsOffice.QuestItem
{
    /// <summary>
    /// 办公软件题对应的试题实现类
    /// </summary>
    public class QuestOfOffice : TALVEVEX.DorsaLin.Welsavio12Quest.Quest
    {
        /// <summary>
        /// Receives per-point debug lines, skipped-file notices, scoring errors and the failures
        /// swallowed by CloseApp.
        /// </summary>
        private DorsaLin.Log.ILogger log = LoggerClient.GetLogger("QuestOfOffice");

        // 定义Com异常时的关键字
        private string[] ArrComExceptionKey = new string[] { "远程过程调用失败", "HRESULT:0x800706BE", "HRESULT:0x800706BF", 
                                                             "RPC服务器不可用", "COM 组件创建实例失败", "HRESULT:0x800706B5",
                                                             "HRESULT:0x800706BA", "检索COM类工厂中CLSID为", 
                                                             "000209FF-0000-0000-C000-000000000046", "{00024500-0000-0000-C000-000000000046}"};
        // Word、Excel、Ppt的Com对象
        private Microsoft.Office.Interop.Word._Application objAppWord = null;
        /// <summary>
        /// Each application field is set by its Init...Com method and cleared by CloseApp after a
        /// successful Quit. While a field is non-null, CloseApp treats that instance as still
        /// running.
        /// </summary>
        private Microsoft.Office.Interop.Excel._Application objAppExcel = null;
        private Microsoft.Office.Interop.PowerPoint._Application objAppPpt = null;

        /// <summary>
        /// Open XML packages opened read-only by GetOperObjectByType. They stay open while score
        /// points read from them, and CloseApp closes and clears them.
        /// </summary>
        WordprocessingDocument wordDocument = null;
        SpreadsheetDocument excelDocument = null;

        #region 成员方法
        /// <summary>
        /// 根据作答文件路径进行评分，默认的评分为Com解析
        /// </summary>
        /// <param name="filePath">作答文件路径</param>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            // The out text is filled from sb only after every group has been processed.
            description = "";
            double score = 0;
            StringBuilder sb = new StringBuilder();
            string desc = "";
            // 分组评分日志标志
            int spGroupIndex = 0;
            // Groups are scored in list order. spGroupIndex counts from 1 and is used in the log
            // lines of each score point.
            foreach (ScorePointGroup spGroup in SpGroupLst)
            {
                string fileName = "";
                try
                {
                    // 获取并显示第N组评分点组信息 start
                    spGroupIndex++;
                    // FileName is taken relative to the answer directory, e.g. filePath "ans" and
                    // FileName "1.docx" give "ans\1.docx".
                    fileName = Path.Combine(filePath, spGroup.FileName);
                    // The marker opens each group's section of the description. It is written even
                    // for groups that are then skipped as missing or empty.
                    sb.AppendLine("%#@@#%");
                    if (String.IsNullOrEmpty(fileName))
                    {
                        sb.AppendLine("作答文件'" + fileName + "'为空，评分继续！");
                        continue;
                    }

                    #region
                    // When the exact name is absent, the directory is searched for a file of the
                    // same extension whose name matches once spaces are removed and case is
                    // ignored.
                    if (!File.Exists(fileName))
                    {

                        bool findit = false;
                        DirectoryInfo root = new DirectoryInfo(filePath);
                        // The extension is taken from the last dot. For "a.b.docx" the search
                        // pattern becomes "*.docx". A name with no dot searches every file.
                        int dotIndex = spGroup.FileName.LastIndexOf(".");
                        string findfile = "";
                        string ext = dotIndex >= 0 ? spGroup.FileName.Substring(dotIndex) : "";
                        FileInfo[] files = root.GetFiles("*" + ext);
                        foreach (FileInfo item in files)
                        {
                            // findfile repeats the extension. For FileName "1.docx" it becomes
                            // "1.docx.docx", so a file with a doubled extension also matches. With
                            // no dot, ext is empty and findfile equals FileName.
                            findfile = spGroup.FileName + ext;
                            // Example: FileName "Answer 1.docx" matches a file named
                            // "answer1.DOCX", because both become "answer1.docx" when compared
                            // without spaces and ignoring case.
                            if (item.Name.Replace(" ", "").Equals(spGroup.FileName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) || item.Name.Replace(" ", "").Equals(findfile.Replace(" ", ""), StringComparison.OrdinalIgnoreCase))
                            {
                                // The real name is written back into the group. The header lines
                                // and any later scoring of this group then use it directly,
                                // without searching again.
                                spGroup.FileName = item.Name;
                                fileName = Path.Combine(filePath, spGroup.FileName);
                                findit = true;
                                break;
                            }
                        }
                        // With no match, the group adds only a message and is skipped. The finally
                        // below still calls CloseApp.
                        if (!findit)
                        {
                            sb.AppendLine("作答文件'" + fileName + "'不存在，评分继续！");
                            continue;
                        }
                    }
                    #endregion

                    FileInfo f = new FileInfo(fileName);
                    double fileLength = f.Length;
                    // Length is a whole byte count, so this test only skips files of 0 bytes. The
                    // skip is logged but adds nothing to the description.
                    if (fileLength <= 0.01)
                    {
                        log.Info("评分目标文件‘" + fileName + "’大小为0，跳过此文件继续评分！");
                        continue;
                    }
                    int forSizeFlag = 0;
                    // The size is rounded to two decimals in MB before comparing. 10,490,000 bytes
                    // is 10.004 MB and rounds to 10.00, so it passes. 10,500,000 bytes is 10.0136
                    // MB and rounds to 10.01, so it is rejected.
                    if (Math.Round(fileLength / 1024 / 1024, 2) > 10D)
                    {
                        if (forSizeFlag == 0)
                        {
                            // This is thrown outside the per-point try. In this overload the
                            // general catch below wraps it in ScoringFileErrorException, which
                            // ends scoring for all remaining groups.
                            throw new IllegalMarkParamException(6.ToString(), "作答文件'" + fileName + "'大小为：" + Math.Round((fileLength / 1024 / 1024), 2).ToString() + "M，超过" + 10D.ToString() + "M");
                        }
                    }
                    // Depending on QuestType and ParseType, this returns a COM document, workbook
                    // or presentation, an Open XML part or package, or just the path string. Every
                    // score point of the group receives that same object.
                    object objParse = GetOperObjectByType(fileName, spGroup.QuestType, spGroup.ParseType);
                    // 创建现实打开的文件Word对象
                    string parseWay = spGroup.ParseType == (int)OfficeParseType.COM解析 ? "Com方式" : "XML方式";
                    // Any ParseType other than COM parsing is labelled as the XML way in this
                    // header.
                    sb.AppendLine("******************开始评分文件：'" + spGroup.FileName + "',解析方式：'" + parseWay + "'");
                    sb.AppendLine();
                    // 评分组中评分点日志标志
                    int spIndex = 0;
                    ScoringConst consConst = new ScoringConst();
                    // Score points run in list order against the one opened object, and each
                    // point's details are read right after its GetScore call.
                    foreach (IScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                    {
                        spIndex++;
                        log.Debug("*****开始评分 第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点*****");
                        // If GetScore throws, nothing is added to score for that point. An error
                        // line goes into the description and the loop continues with the next
                        // point.
                        try
                        {
                            // 获取第N个评分点的分值
                            score += scorePoint.GetScore(objParse, questResourcePath);
                            // 获取第N个评分点的评分细节
                            desc = scorePoint.GetScoreDetails();
                            sb.AppendLine(scorePoint.GetScoreDetails());
                        }
                        catch (IllegalMarkParamException illaEx)
                        {
                            // The exception's Msg is written to the description as it stands,
                            // without the error prefix used for other exceptions.
                            log.Info("第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + illaEx.Msg + "'");
                            sb.AppendLine(illaEx.Msg);
                        }
                        catch (System.Exception e)
                        {
                            string msg = "第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点评分时发生异常。详细信息：'" + e.Message + "'";
                            sb.AppendLine("【错误】---得分为：0" + "   " + msg);
                            sb.AppendLine();
                            log.Error(msg);
                            log.Error(e.StackTrace);
                        }
                        log.Debug("*****结束评分 第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点*****");
                    }
                    sb.AppendLine("******************结束评分文件：'" + spGroup.FileName + "',解析方式：'" + parseWay + "'\r\n");
                    sb.AppendLine("\r\n");
                    // Closes the opened document before the finally quits its application. This
                    // line is skipped when an exception leaves the try early, but CloseApp still
                    // quits the application.
                    CloseKsAnswerObject(objParse, spGroup.QuestType, spGroup.ParseType);
                }
                catch (System.UriFormatException ex)
                {
                    // A UriFormatException is only logged. This group adds nothing more to the
                    // description, and scoring continues with the next group.
                    log.Error("UriFormatException异常，文档中可能包含不合法的URI。异常详细:" + ex.Message);
                }
                catch (System.Exception ex)
                {
                    log.Error("文件'" + fileName + "'评分时发生异常，详细信息如下：" + ex.StackTrace);
                    // Any other failure of a group, including the size limit, ends the whole call
                    // with ScoringFileErrorException, after the finally has run CloseApp.
                    throw new ScoringFileErrorException(fileName, ex.Message);
                }
                finally
                {
                    // Runs after every group, whether it was scored, skipped or failed, so each
                    // group opens a fresh Office instance or package.
                    CloseApp();
                }
            }
            description = sb.ToString();
            return score;
        }

        /// <summary>
        /// 计算最终分值
        /// </summary>
        /// <param name="filePath">作答文件的绝对路径</param>
        /// <param name="questResourcePath">试题资源地址</param>
        /// <param name="descAll">全部评分细节</param>
        /// <param name="descError">错误评分细节</param>
        /// <returns>最终分值</returns>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string descAll, out string descError)
        {
            // Follows the same group and point flow as the overload above. descAll receives every
            // line, while descError receives the file headers, failed points and error messages.
            descAll = "";
            descError = "";
            double score = 0;
            StringBuilder allDetail = new StringBuilder();
            StringBuilder errorDetail = new StringBuilder();
            string tmpResult = "";

            // 分组评分日志标志
            int spGroupIndex = 0;
            // Score and texts accumulate across all groups and are only returned after the last
            // group.
            foreach (ScorePointGroup spGroup in SpGroupLst)
            {
                try
                {
                    // 获取并显示第N组评分点组信息 start
                    spGroupIndex++;
                    string fileName = Path.Combine(filePath, spGroup.FileName);
                    allDetail.AppendLine("%#@@#%");
                    if (String.IsNullOrEmpty(fileName))
                    {
                        tmpResult = "作答文件'" + fileName + "'为空，评分继续！";
                        allDetail.AppendLine(tmpResult);
                        // Missing-file and empty-name messages are counted as errors, so they go
                        // into both texts.
                        errorDetail.AppendLine(tmpResult);
                        continue;
                    }

                    #region
                    if (!File.Exists(fileName))
                    {

                        bool findit = false;
                        DirectoryInfo root = new DirectoryInfo(filePath);
                        int dotIndex = spGroup.FileName.LastIndexOf(".");
                        string findfile = "";
                        string ext = dotIndex >= 0 ? spGroup.FileName.Substring(dotIndex) : "";
                        FileInfo[] files = root.GetFiles("*" + ext);
                        foreach (FileInfo item in files)
                        {
                            findfile = spGroup.FileName + ext;
                            if (item.Name.Replace(" ", "").Equals(spGroup.FileName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) || item.Name.Replace(" ", "").Equals(findfile.Replace(" ", ""), StringComparison.OrdinalIgnoreCase))
                            {
                                // As above, the matched real name replaces FileName in the group
                                // for later use.
                                spGroup.FileName = item.Name;
                                fileName = Path.Combine(filePath, spGroup.FileName);
                                findit = true;
                                break;
                            }
                        }
                        if (!findit)
                        {
                            tmpResult = "作答文件'" + fileName + "'不存在，评分继续！";
                            allDetail.AppendLine(tmpResult);
                            errorDetail.AppendLine(tmpResult);
                            continue;
                        }
                    }
                    #endregion

                    FileInfo f = new FileInfo(fileName);
                    double fileLength = f.Length;
                    // Zero-byte files are skipped with a log line only, so neither text mentions
                    // them.
                    if (fileLength <= 0.01)
                    {
                        log.Info("评分目标文件‘" + fileName + "’大小为0，跳过此文件继续评分！");
                        continue;
                    }
                    int forSizeFlag = 0;
                    if (Math.Round(fileLength / 1024 / 1024, 2) > 10D)
                    {
                        if (forSizeFlag == 0)
                        {
                            // This overload has no general catch. The size exception and any other
                            // non-URI failure leave the method after CloseApp runs, and no
                            // descriptions are returned.
                            throw new IllegalMarkParamException(6.ToString(), "作答文件'" + fileName + "'大小为：" + Math.Round((fileLength / 1024 / 1024), 2).ToString() + "M，超过" + 10D.ToString() + "M");
                        }
                    }
                    object objParse = GetOperObjectByType(fileName, spGroup.QuestType, spGroup.ParseType);
                    // 创建现实打开的文件Word对象
                    string parseWay = spGroup.ParseType == (int)OfficeParseType.COM解析 ? "Com方式" : "XML方式";
                    tmpResult = "******************开始评分文件：'" + spGroup.FileName + "',解析方式：'" + parseWay + "'";
                    allDetail.AppendLine(tmpResult);
                    allDetail.AppendLine();
                    // Headers go into both texts, so descError names every scored file even when
                    // all its points are right.
                    errorDetail.AppendLine(tmpResult);
                    errorDetail.AppendLine();
                    // 评分组中评分点日志标志
                    int spIndex = 0;
                    ScoringConst consConst = new ScoringConst();
                    foreach (IScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                    {
                        spIndex++;
                        log.Debug("*****开始评分 第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点*****");
                        try
                        {
                            // 获取第N个评分点的分值
                            score += scorePoint.GetScore(objParse, questResourcePath);
                            // 获取第N个评分点的评分细节
                            tmpResult = scorePoint.GetScoreDetails();
                            allDetail.AppendLine(scorePoint.GetScoreDetails());
                            // Only details that OfficeScoringUtils.IsRight rejects are copied to
                            // descError. Accepted details appear in descAll only.
                            if (!OfficeScoringUtils.IsRight(tmpResult))
                            {
                                errorDetail.AppendLine(scorePoint.GetScoreDetails());
                            }
                        }
                        catch (IllegalMarkParamException illaEx)
                        {
                            log.Info("第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + illaEx.Msg + "'");
                            allDetail.AppendLine(illaEx.Msg);
                            // Like the other lines, this one ends with a line break.
                            errorDetail.AppendLine(illaEx.Msg);
                        }
                        catch (System.Exception e)
                        {
                            string msg = "第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点评分时发生异常。详细信息：'" + e.Message + "'";
                            tmpResult = "【错误】---得分为：0" + "   " + msg;
                            allDetail.AppendLine(tmpResult);
                            allDetail.AppendLine();
                            errorDetail.AppendLine(tmpResult);
                            errorDetail.AppendLine();
                            log.Error(msg);
                            log.Error(e.StackTrace);
                        }
                        log.Debug("*****结束评分 第'" + spGroupIndex + "'组,第" + spIndex.ToString() + "'个评分点*****");
                    }
                    tmpResult = "******************结束评分文件：'" + spGroup.FileName + "',解析方式：'" + parseWay + "'\r\n";
                    allDetail.AppendLine(tmpResult);
                    allDetail.AppendLine("\r\n");
                    errorDetail.AppendLine(tmpResult);
                    errorDetail.AppendLine("\r\n");
                    // As in the other overload, this is skipped after an early exception, and the
                    // finally still quits the application.
                    CloseKsAnswerObject(objParse, spGroup.QuestType, spGroup.ParseType);
                }
                catch (System.UriFormatException ex)
                {
                    // The group is abandoned after logging, with nothing added to either text for
                    // it.
                    log.Error("UriFormatException异常，文档中可能包含不合法的URI。异常详细:" + ex.Message);
                }
                finally
                {
                    // Runs after each group, so the next group starts with no running application
                    // and no open package.
                    CloseApp();
                }
            }
            descAll = allDetail.ToString();
            descError = errorDetail.ToString();
            return score;
        }

        /// <summary>
        /// 关闭Ks评分中打开的Com操作对象
        /// </summary>
        /// <param name="objParse"></param>
        /// <param name="officeType"></param>
        private void CloseKsAnswerObject(object objParse, int officeType, int parseType)
        {
            // Only COM document objects are closed here. For Open XML parsing nothing is closed,
            // because CloseApp closes the packages. PPT without COM and unknown office types do
            // nothing.
            object oMissing = System.Reflection.Missing.Value;
            object saveOption = null;
            //Word 2003
            if (officeType == (int)OfficeType.WORD)
            {
                if (parseType == (int)OfficeParseType.COM解析)
                {
                    oMissing = System.Type.Missing;
                    // Closes the Word document with its changes discarded. The application itself
                    // stays running until CloseApp quits it.
                    saveOption = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                    Microsoft.Office.Interop.Word._Document workbookTemp = objParse as Microsoft.Office.Interop.Word._Document;
                    if (workbookTemp != null)
                    {
                        workbookTemp.Close(ref saveOption, ref oMissing, ref oMissing);
                        workbookTemp = null;
                    }
                }
            }
            //Excel 2003
            else if (officeType == (int)OfficeType.EXCEL)
            {
                if (parseType == (int)OfficeParseType.COM解析)
                {
                    oMissing = System.Type.Missing;
                    Microsoft.Office.Interop.Excel._Workbook workbook = objParse as Microsoft.Office.Interop.Excel._Workbook;
                    if (workbook != null)
                    {
                        // false is SaveChanges, so the workbook closes unsaved. The two Missing
                        // values leave the remaining Close options at their defaults.
                        workbook.Close(false, oMissing, oMissing);
                        workbook = null;
                    }
                }
                else
                {
                    //  无需额外关闭
                }
            }
            // PPT 2003
            else if (officeType == (int)OfficeType.PPT)
            {
                if (parseType == (int)OfficeParseType.COM解析)
                {
                    Microsoft.Office.Interop.PowerPoint._Presentation pptPresTemp = objParse as Microsoft.Office.Interop.PowerPoint._Presentation;
                    if (pptPresTemp != null)
                    {
                        // PowerPoint's Close takes no save option here. The presentation was
                        // opened read-only by InitPptPresCom.
                        pptPresTemp.Close();
                        pptPresTemp = null;
                    }
                }
                else
                {
                    //  无需额外关闭
                }
            }
        }

        /// <summary>
        /// 关闭Com对象
        /// </summary>
        private void CloseApp()
        {
            // Quits each running application with changes discarded and clears its field, then
            // closes any Open XML package. An exception from a step ends the try, and the later
            // steps are not run in that call. The exception is only logged.
            try
            {
                if (objAppWord != null)
                {
                    try
                    {
                        object oMissing = System.Type.Missing;
                        // 判断软件是否打开，如果打开就关闭软件进程
                        object saveOption = WdSaveOptions.wdDoNotSaveChanges;
                        objAppWord.Quit(ref saveOption, ref oMissing, ref oMissing);
                        // The field is cleared only after a successful Quit. If Quit throws, the
                        // field keeps the instance, so a later CloseApp tries again.
                        objAppWord = null;
                    }
                    finally
                    {
                        // Because this sits in finally, KillProcess is called whenever the setting
                        // returns "1", even when Quit threw.
                        if ("1".Equals(ScoringConst.GetMsOfficeKillPro()))
                        {
                            SysUtils.KillProcess("WINWORD");
                        }
                    }
                }

                // 关闭Excel应用
                if (objAppExcel != null)
                {
                    try
                    {
                        objAppExcel.Quit();
                        // As with Word, the field is cleared only after Quit returns.
                        objAppExcel = null;
                    }
                    finally
                    {
                        if ("1".Equals(ScoringConst.GetMsOfficeKillPro()))
                        {
                            // Called under the same setting as for Word, whether or not Quit
                            // succeeded.
                            SysUtils.KillProcess("EXCEL");
                        }
                    }
                }

                // 关闭Ppt应用
                if (objAppPpt != null)
                {
                    try
                    {
                        objAppPpt.Quit();
                        // The field is cleared only after Quit returns normally.
                        objAppPpt = null;
                    }
                    finally
                    {
                        if ("1".Equals(ScoringConst.GetMsOfficeKillPro()))
                        {
                            // Called under the same setting, whether or not Quit succeeded.
                            SysUtils.KillProcess("POWERPNT");
                        }
                    }
                }

                // The Open XML fields are closed and set to null, so a later call does not close
                // the same package again.
                if (wordDocument != null)
                {
                    // Closing the Word package also ends the MainDocumentPart handed to the score
                    // points, so this must come after scoring.
                    wordDocument.Close();
                    wordDocument = null;
                }

                if (excelDocument != null)
                {
                    // Closing the spreadsheet package ends use of the package object the score
                    // points were given.
                    excelDocument.Close();
                    excelDocument = null;
                }
            }
            catch (System.Exception e)
            {
                // 关闭失败出现的异常仅仅不影响客户端，其它客户端操作仍可以进行，仅仅会影响服务器的效率
                log.Error("退出失败=========" + e.Message);
            }

        }

        /// <summary>
        /// 根据Office类型和解析方式获取评分操作对象
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <param name="officeType"></param>
        /// <param name="parseType"></param>
        /// <returns></returns>
        private object GetOperObjectByType(string fileFullName,int officeType,int parseType){
            // WORD解析开始
            if (officeType == (int)OfficeType.WORD)
            {
                // Word with COM parsing returns the opened Document. Any other parse type for Word
                // uses Open XML.
                if (parseType == (int)OfficeParseType.COM解析)
                {
                    return GetWordComObject(fileFullName);
                }
                else
                {
                    // false opens the package read-only. It is stored in wordDocument so it stays
                    // open while the returned MainDocumentPart is used, and so CloseApp can close
                    // it.
                    wordDocument = WordprocessingDocument.Open(fileFullName, false);
                    // Get the main document part.
                    return wordDocument.MainDocumentPart;
                }
            }
            // Excel解析开始
            else if (officeType == (int)OfficeType.EXCEL)
            {
                if (parseType == (int)OfficeParseType.COM解析)
                {
                    return GetExcelComObject(fileFullName);
                }
                else
                {
                    // For Excel the whole SpreadsheetDocument is returned, not a part. It is also
                    // kept in excelDocument for CloseApp.
                    excelDocument = SpreadsheetDocument.Open(fileFullName, false);
                    return excelDocument;
                }
            }
            // Ppt解析开始
            else if (officeType == (int)OfficeType.PPT)
            {
                if (parseType == (int)OfficeParseType.COM解析)
                {
                    // Only COM parsing is handled for PPT. Other parse types fall through to the
                    // final return.
                    return GetPptComObject(fileFullName);
                }
            }
            // PPT without COM parsing, and any unrecognised office type, reach this line, so score
            // points then receive the file path string itself.
            return fileFullName;
        }

        /// <summary>
        /// 获取Word的ComObject
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        private object GetWordComObject(string fileFullName) 
        {
            try
            {
                // The first attempt creates a new Word instance and opens the file.
                return InitWordDocmentCom(fileFullName); // 给 Word文件初始化操作对象
            }
            catch (System.Exception e)
            {
                // Only failures whose message contains a key from ArrComExceptionKey are retried,
                // and only once. A failure on the retry propagates to the caller.
                if (IsExistsExceptionMsg(e.Message))
                {
                    // CloseApp quits every running application and closes any open package, not
                    // only Word, before the retry starts a new instance.
                    CloseApp();
                    if ("1".Equals(ScoringConst.GetMsOfficeKillPro()))
                    {
                        SysUtils.KillProcess("WINWORD");
                    }
                    // If killing is turned off, the failed instance is only quit before the retry
                    // creates a new one.
                    return InitWordDocmentCom(fileFullName); // 给 Word文件初始化操作对象
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 获取Excel的ComObject
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        private object GetExcelComObject(string fileFullName) 
        {
            try
            {
                // The first attempt creates a new Excel instance and opens the workbook.
                return InitExcelWorBookCom(fileFullName);// 给 Excel文件初始化操作对象
            }
            catch (System.Exception e)
            {
                // Same single retry rule as for Word, based on the exception message alone.
                if (IsExistsExceptionMsg(e.Message))
                {
                    // Clears every application field before the retry so the new instance replaces
                    // the failed one.
                    CloseApp();
                    if ("1".Equals(ScoringConst.GetMsOfficeKillPro()))
                    {
                        SysUtils.KillProcess("EXCEL");
                    }
                    return InitExcelWorBookCom(fileFullName);// 给 Excel文件初始化操作对象
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 获取Ppt的ComObject
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        private object GetPptComObject(string fileFullName) 
        {
            try
            {
                // 给 Ppt文件初始化操作对象
                return InitPptPresCom(fileFullName);
            }
            catch (System.Exception e)
            {
                // Same single retry rule as for Word and Excel. Other messages propagate
                // unchanged.
                if (IsExistsExceptionMsg(e.Message))
                {
                    // All applications are shut down before the retry, not only PowerPoint.
                    CloseApp();
                    if ("1".Equals(ScoringConst.GetMsOfficeKillPro()))
                    {
                        SysUtils.KillProcess("POWERPNT");
                    }
                    // 给 Ppt文件初始化操作对象
                    return InitPptPresCom(fileFullName);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 判断是否存在需要重试的异常
        /// </summary>
        /// <param name="exMsg">异常信息</param>
        /// <returns></returns>
        private bool IsExistsExceptionMsg(string exMsg)
        {
            // The test lower-cases both sides and looks for a substring. Example: a message
            // containing "hresult:0x800706ba" matches the key "HRESULT:0x800706BA". The first
            // matching key ends the loop.
            foreach (string key in ArrComExceptionKey)
            {
                if (exMsg.ToLower().Contains(key.ToLower()))
                {
                    return true;
                }
            }
            // Messages that match no key are not retried. The caller rethrows them.
            return false;
        }

        /// <summary>
        /// 给WordCom初始化操作对象
        /// </summary>
        /// <param name="fileFullName">文件的绝对路径</param>
        /// <returns>WordCom操作对象</returns>
        private object InitWordDocmentCom(string fileFullName)
        {
            object fileName = fileFullName;
            object oMissing = System.Reflection.Missing.Value;
            object icon = true;
            object readOnly = false;
            // The application is created by ProgID through Activator instead of new Application().
            // The field keeps it so that CloseApp can quit it.
            Guid CLSID_WORD = new Guid("000209FF-0000-0000-C000-000000000046");
            Type wordType = Type.GetTypeFromProgID("Word.Application");
            // objAppWord is set before the document is opened. If Open throws, the instance can
            // still be reached and quit by CloseApp.
            objAppWord = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(wordType);
            Microsoft.Office.Interop.Word.Document _doc = objAppWord.Documents.Open(ref fileName, ref oMissing, ref oMissing, ref oMissing,
                  ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                  ref oMissing, ref readOnly, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            // The opened document is returned as the object the score points work on. The
            // application stays referenced in objAppWord.
            _doc.Activate();
            return _doc;
        }

        /// <summary>
        /// 给ExcelCom初始化操作对象
        /// </summary>
        /// <param name="fileFullName">Excel绝对路径</param>
        /// <returns>ExcelCom操作对象</returns>
        private object InitExcelWorBookCom(string fileFullName)
        {
            Guid GUID = new Guid("00024500-0000-0000-C000-000000000046");
            Type t = Type.GetTypeFromProgID("Excel.Application");
            // objAppExcel is set before Open, so a failed open still leaves the instance for
            // CloseApp to quit.
            objAppExcel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(t);
            object isReadOnly = true;
            Microsoft.Office.Interop.Excel.Workbook workbook = objAppExcel.Workbooks.Open(fileFullName, System.Type.Missing,
                   isReadOnly, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                   System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                   System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                   System.Type.Missing);//isReadOnly为true表示是只读模式
            // The returned workbook is what score points receive and what CloseKsAnswerObject
            // later closes unsaved.
            return workbook;
        }


        /// <summary>
        /// 初始化PowerPoint包中所有对象
        /// </summary>
        /// <param name="fileFullName">文件的绝对路径</param>
        /// <returns>结果信息</returns>
        private object InitPptPresCom(string fileFullName)
        {
            Guid GUID = new Guid("91493441-5A91-11CF-8700-00AA0060263B");
            Type t = Type.GetTypeFromProgID("PowerPoint.Application");
            // objAppPpt is assigned before Open for the same reason as Word and Excel, so CloseApp
            // can quit it after a failure.
            objAppPpt = (Microsoft.Office.Interop.PowerPoint.Application)Activator.CreateInstance(t);

            // The arguments after the file name are ReadOnly msoTrue, Untitled msoFalse and
            // WithWindow msoFalse, so the presentation opens read-only and without a window.
            Microsoft.Office.Interop.PowerPoint.Presentation _presentation = objAppPpt.Presentations.Open(
                fileFullName, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoFalse);
            return _presentation;
        }
        #endregion

        #region 试题作答状态判断及评分接口方法实现
        /// <summary>
        /// 试题作答状态判断接口方法实现
        /// </summary>
        /// <param name="ksPath">考生成绩排序路径</param>
        /// <param name="questResourcePath">机读卡资源文件路径</param>
        /// <param name="fileName">文件名</param>
        /// <returns>判断结果</returns>
        public override WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath, string fileName)
        {
            WELSAVIO12MKAnswerStateDetermine answerStateDetermine = new WELSAVIO12MKAnswerStateDetermine();

            // File names are collected from every group, trimmed and de-duplicated ignoring case.
            // The first spelling seen is kept.
            List<String> uniqueFileNameLst = new List<string>();
            string uniqueFileName = "";
            foreach (ScorePointGroup spGroup in base.SpGroupLst)
            {
                uniqueFileName = spGroup.FileName.Trim();
                // Example: groups with "A.docx" and " a.DOCX " give one entry, "A.docx", because
                // the second trims to "a.DOCX" and matches ignoring case.
                if (!uniqueFileNameLst.Contains(uniqueFileName, StringComparer.OrdinalIgnoreCase))
                {
                    uniqueFileNameLst.Add(uniqueFileName);
                    // Each distinct file is registered once, in group order.
                    answerStateDetermine.AddFileEntry(uniqueFileName);
                }
            }
            return answerStateDetermine;
        }

        /// <summary>
        /// 试题考生最终答案判断接口方法实现
        /// </summary>
        /// <param name="ksPath">考生成绩排序路径</param>
        /// <param name="questResourcePath">机读卡资源文件路径</param>
        /// <param name="fileName">文件名</param>
        /// <returns>判断结果</returns>
        public override WELSAVIO12MKAnswerScoringDetermine GetAnswerScoringDetermine(string ksPath, string questResourcePath, string fileName)
        {
            // 基于状态判断的结果转换而来
            WELSAVIO12MKAnswerStateDetermine answerStateDetermine = GetAnswerStateDetermine(ksPath, questResourcePath, fileName);
            // The scoring result is derived entirely from the state result built from the group
            // file names.
            return ScoringStateConvertor.ConvertStateToScoringDetermine(answerStateDetermine);
        }
        #endregion
    }
}
