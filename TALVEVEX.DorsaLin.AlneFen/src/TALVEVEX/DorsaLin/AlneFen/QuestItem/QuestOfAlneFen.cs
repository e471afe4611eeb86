/*
 * Scores one question by walking its score-point groups in order and, for each group, locating the
 * answer file under the given folder, enforcing a size limit, opening it through Word, Excel or
 * PowerPoint automation, and summing what each score point returns for the opened object. The two
 * scoring overloads share the same per-group path: find the file, open it with
 * GetOperObjectByType, score, close it with CloseKsAnswerObject, then quit the application with
 * CloseApp in a finally block. The three application fields are the state shared between opening
 * and quitting, so each open must be followed by CloseApp before the next group. A group whose
 * file cannot be found is reported and skipped. The answer-state methods list the groups' file
 * names, including any name corrected during scoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Welsavio12Quest;

namespace TALVEVEX.DorsaLin.AlneFen.QuestItem
{
    /// <summary>
    /// Scores one question made of score-point groups, each naming an answer file to open through
    /// Office automation and a list of score points checked against it.
    /// </summary>
    public class QuestOfAlneFen : Quest
    {
        #region IQuest 成员

        /// <summary>
        /// Logger shared by both scoring overloads and CloseApp; score-point failures go to Info or
        /// Error level, and group-level failures to Error with the stack trace.
        /// </summary>
        private TALVEVEX.DorsaLin.Log.ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger("QuestOfAlneFen");



        /// <summary>
        /// 计算文样的最终分数
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            // The out value is set first so every return path, including the early one, leaves it
            // assigned.
            description = "";
            // An empty or null folder ends scoring at once with a score of 0 and only the path
            // message as the report.
            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0;
            }
            // Points from all groups accumulate here, so one group's failure does not reset the
            // others' score.
            double score = 0;
            StringBuilder sbDescription = new StringBuilder();

            // One-based group counter, used only to tell groups apart in log and report messages.
            int i = 0;
            foreach (ScorePointGroup sp in this.SpGroupLst)
            {
                // Declared outside the try so the catch block can name the file in its log line
                // and in the rethrown exception.
                string questFullFilePath = "";
#region

                try
                {
                    i = i + 1;
                    // The expected path is the answer folder plus the group's configured file
                    // name; the lookup below may replace it.
                    questFullFilePath = Path.Combine(filePath, sp.FileName);
                    // This marker line opens each group's section so the report can be split per
                    // file later.
                    sbDescription.AppendLine("%#@@#%");

                    if (string.IsNullOrEmpty(questFullFilePath))//作答文件为空
                    {
                        sbDescription.AppendLine("作答文件'" + questFullFilePath + "'不存在，评分继续！");
                        continue;
                    }

                    // When the exact name is missing, the folder is searched for a file with the
                    // same extension whose name matches once spaces are removed, ignoring case.
                    if (!File.Exists(questFullFilePath))
                    {
                        bool hasFile = false;
                        System.IO.DirectoryInfo di = new DirectoryInfo(filePath);
                        //修改题目可能是特殊的文件名
                        int fileExtenPos = sp.FileName.LastIndexOf(".");
                        if (fileExtenPos < 0) fileExtenPos = sp.FileName.Length;
                        string fileLongName = "";
                        #region 查找匹配文件名
                        foreach (FileInfo fi in di.GetFiles("*" + sp.FileName.Substring(fileExtenPos)))
                        {
                            // This is the file name with its extension appended a second time,
                            // such as "x.docx.docx", so a doubled extension also matches.
                            fileLongName = sp.FileName + sp.FileName.Substring(fileExtenPos);
                            // A file matches when it equals the configured name, or the
                            // doubled-extension name, after spaces are stripped from both sides
                            // and case is ignored; "My Report.docx" therefore matches
                            // "myreport.DOCX" on disk. The first match in the listing wins.
                            if (fi.Name.Replace(" ", "").Equals(sp.FileName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) || fi.Name.Replace(" ", "").Equals(fileLongName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase))
                            {
                                // The group's FileName is overwritten with the real name, so later
                                // reports and later calls use the name found on disk.
                                sp.FileName = fi.Name;
                                questFullFilePath = Path.Combine(filePath, sp.FileName);
                                hasFile = true;
                                break;
                            }
                        }
                        #endregion

                        // With no match the group adds nothing to the score; the finally block
                        // still runs CloseApp before the next group.
                        if (!hasFile)
                        {
                            sbDescription.AppendLine("作答文件'" + questFullFilePath + "'不存在，评分继续！");
                            continue;
                        }
                    }

                    // Files over 10 MB stop scoring of the whole question rather than scoring 0
                    // for one group.
                    double iMaxSize = 10;//单位：M
                    if (iMaxSize > 0)
                    {
                        FileInfo fileInfo = new FileInfo(questFullFilePath);
                        // Size is in MB, rounded to two places before the compare: 10,490,000
                        // bytes is 10.004 MB, rounds to 10.00 and passes.
                        double dSize = fileInfo.Length / ((double)(1024 * 1024));
                        if ((Math.Round(dSize, 2) > (iMaxSize)))
                        {
                            // The code is passed as a string; the catch below turns this into a
                            // ScoringFileErrorException carrying the size message.
                            throw new IllegalMarkParamException(6.ToString(), "作答文件'" + questFullFilePath + "'大小为：" + Math.Round(dSize, 2) + "M，超过" + iMaxSize + "M");
                        }
                    }

                    // QuestType picks the application (4 Word, 5 Excel, 6 PowerPoint) and the
                    // opened document object is what every score point in the group receives. Any
                    // other type yields null, which is then passed to the score points as is.
                    object objParse = GetOperObjectByType(questFullFilePath, sp.QuestType, sp.ParseType);
                    // ParseType only chooses the label written into the report here; opening and
                    // closing ignore it.
                    string parseTypeDesc = sp.ParseType == 1 ? "Com方式" : "XML方式";
                    sbDescription.AppendLine("******************开始评分文件：'" + sp.FileName + "',解析方式：'" + parseTypeDesc + "'");
                    sbDescription.AppendLine();

                    // One-based index of the score point within the group, paired with i in error
                    // messages.
                    int j = 0;
                    ScoringConst curScoreUtil = new ScoringConst();
                    #region 计算分数
                    foreach (IScorePointDefine spd in sp.ScorePointDefineLst)
                    {
                        j = j + 1;
                        // A failing score point adds nothing and is noted in the report; the loop
                        // moves on to the next point.
                        try
                        {
                            // Each score point reads the opened document and the question's
                            // resource folder and returns its points, which add to the running
                            // total across all groups.
                            score += spd.GetScore(objParse, questResourcePath);
                            // Details are appended only after GetScore returns, so a point that
                            // throws leaves only the exception text in the report.
                            sbDescription.AppendLine(spd.GetScoreDetails());
                        }
                        catch (IllegalMarkParamException exception)
                        {
                            // This exception type is treated as an expected scoring outcome: its
                            // message goes into the report and is logged at Info level without a
                            // stack trace.
                            this.log.Info("第'" + i + "'组,第" + j + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + exception.Msg + "'");
                            sbDescription.AppendLine(exception.Msg);
                            continue;
                        }
                        catch (Exception exception)
                        {
                            // Any other exception is reported as an error line stating a score of
                            // 0 for that point, and logged at Error level with its stack trace.
                            string message = "第'" + i + "'组,第" + j + "'个评分点评分时发生异常。详细信息：'" + exception.Message + "'";
                            sbDescription.AppendLine("【错误】---得分为：0   " + message);
                            sbDescription.AppendLine();
                            log.Error(message);
                            log.Error(exception.StackTrace);
                            continue;
                        }
                    }
                    #endregion
                    sbDescription.AppendLine("******************结束评分文件：'" + sp.FileName + "',解析方式：'" + parseTypeDesc + "'\r\n");
                    sbDescription.AppendLine("\r\n");
                    #region 关闭文件
                    // The document is closed without saving before the next group opens its own
                    // file.
                    CloseKsAnswerObject(objParse, sp.QuestType, sp.ParseType);
                    #endregion
                }
                catch (Exception ex)
                {
                    // The stack trace is logged here because only the message travels on in the
                    // rethrown exception.
                    log.Error("文件'" + questFullFilePath + "'评分时发生异常，详细信息如下：" + ex.StackTrace);
                    // Any other failure, including the size limit, is rethrown as a file error and
                    // ends scoring of this question.
                    throw new ScoringFileErrorException(questFullFilePath, ex.Message);
                }
                finally
                {
                    // Runs for every group, including skipped ones, so no Office instance stays
                    // open between files.
                    CloseApp();
                }
#endregion
            }

            // The report is set only after every group is processed; if a group throws, the out
            // value stays the empty string set at the start.
            description = sbDescription.ToString();
            return score;
        }

        /// <summary>
        /// Same scoring as the single-report overload, but builds a full report and an error-only
        /// report side by side.
        /// </summary>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string descAll, out string descError)
        {
            // Both reports start empty so every exit path leaves them assigned.
            descAll = "";
            descError = "";

            // The path message is copied into both reports, so the error report is never empty on
            // this exit.
            if (string.IsNullOrEmpty(filePath))
            {
                descAll = "文件路径为空！";
                descError = descAll;
                return 0;
            }

            double score = 0;
            StringBuilder sbDescriptionAll = new StringBuilder();
            StringBuilder sbDescriptionError = new StringBuilder();

            // Holds each message once so the same text can go to both reports.
            string tmpDesc = "";

            int i = 0;
            foreach (ScorePointGroup sp in this.SpGroupLst)
            {
                string questFullFilePath = "";
                // This overload has no catch, so an exception from file lookup, the size check or
                // opening the file reaches the caller unwrapped.
                try
                {
                    i = i + 1;
                    questFullFilePath = Path.Combine(filePath, sp.FileName);
                    // The group marker goes only to the full report; the error report has no
                    // section markers.
                    sbDescriptionAll.AppendLine("%#@@#%");

                    if (string.IsNullOrEmpty(questFullFilePath))//作答文件为空
                    {
                        tmpDesc = "作答文件'" + questFullFilePath + "'为空，评分继续！";
                        sbDescriptionAll.AppendLine(tmpDesc);
                        sbDescriptionError.AppendLine(tmpDesc);
                        continue;
                    }

                    if (!File.Exists(questFullFilePath))
                    {
                        bool hasFile = false;
                        System.IO.DirectoryInfo di = new DirectoryInfo(filePath);
                        //修改题目可能是特殊的文件名
                        int fileExtenPos = sp.FileName.LastIndexOf(".");
                        if (fileExtenPos < 0) fileExtenPos = sp.FileName.Length;
                        string fileLongName = "";
                        #region 查找匹配文件名
                        foreach (FileInfo fi in di.GetFiles("*" + sp.FileName.Substring(fileExtenPos)))
                        {
                            fileLongName = sp.FileName + sp.FileName.Substring(fileExtenPos);
                            if (fi.Name.Replace(" ", "").Equals(sp.FileName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) || fi.Name.Replace(" ", "").Equals(fileLongName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase))
                            {
                                sp.FileName = fi.Name;
                                questFullFilePath = Path.Combine(filePath, sp.FileName);
                                hasFile = true;
                                break;
                            }
                        }
                        #endregion

                        if (!hasFile)
                        {
                            tmpDesc = "作答文件'" + questFullFilePath + "'不存在，评分继续！";
                            sbDescriptionAll.AppendLine(tmpDesc);
                            sbDescriptionError.AppendLine(tmpDesc);
                            continue;
                        }
                    }

                    // The length is held as a double so the division below is floating point:
                    // 10,490,000 bytes gives 10.004 MB, which rounds to 10.00 and passes, while
                    // 10,500,000 bytes gives 10.01 and throws.
                    FileInfo fileInfo = new FileInfo(questFullFilePath);
                    double iFileSize = fileInfo.Length;

                    double iMaxSize = 10;//单位：M
                    if (iMaxSize > 0)
                    {
                        if ((Math.Round(iFileSize / (1024 * 1024), 2) > iMaxSize))
                        {
                            // With no catch in this overload, this exception reaches the caller as
                            // is, after the finally block has run CloseApp.
                            throw new IllegalMarkParamException(6.ToString(), "作答文件'" + questFullFilePath + "'大小为：" + Math.Round(iFileSize / (1024 * 1024), 2) + "M，超过" + iMaxSize + "M");
                        }
                    }

                    // Opens the file the same way as the single-report overload; the returned
                    // object is shared by every score point below.
                    object objParse = GetOperObjectByType(questFullFilePath, sp.QuestType, sp.ParseType);
                    string parseTypeDesc = sp.ParseType == 1 ? "Com方式" : "XML方式";
                    tmpDesc = "******************开始评分文件：'" + sp.FileName + "',解析方式：'" + parseTypeDesc + "'";
                    sbDescriptionAll.AppendLine(tmpDesc);
                    sbDescriptionAll.AppendLine();
                    // The start header also goes to the error report, so each opened file gets a
                    // section there even when every point is right.
                    sbDescriptionError.AppendLine(tmpDesc);
                    sbDescriptionError.AppendLine();

                    int j = 0;
                    ScoringConst curScoreUtil = new ScoringConst();
                    #region 计算分数
                    foreach (IScorePointDefine spd in sp.ScorePointDefineLst)
                    {
                        j = j + 1;
                        try
                        {
                            // Points add to one running total across all groups, as in the other
                            // overload.
                            score += spd.GetScore(objParse, questResourcePath);
                            sbDescriptionAll.AppendLine(spd.GetScoreDetails());

                            // The check is made against this point's own details.
                            if (!OfficeScoringUtils.IsRight(spd.GetScoreDetails()))
                            {
                                // The same details text that went to the full report is copied
                                // here, so a wrong point appears in both.
                                sbDescriptionError.AppendLine(spd.GetScoreDetails());
                            }
                        }
                        catch (IllegalMarkParamException exception)
                        {
                            // Logged at Info with the message only, as in the single-report
                            // overload.
                            this.log.Info("第'" + i + "'组,第" + j + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + exception.Msg + "'");
                            sbDescriptionAll.AppendLine(exception.Msg);
                            // Each error-report entry ends its own line.
                            sbDescriptionError.AppendLine(exception.Msg);
                            continue;
                        }
                        catch (Exception exception)
                        {
                            // The group and point indexes, both one-based, identify the failing
                            // point in both reports and in the log.
                            string message = "第'" + i + "'组,第" + j + "'个评分点评分时发生异常。详细信息：'" + exception.Message + "'";
                            tmpDesc = "【错误】---得分为：0   " + message;
                            sbDescriptionAll.AppendLine(tmpDesc);
                            sbDescriptionAll.AppendLine();
                            sbDescriptionError.AppendLine(tmpDesc);
                            sbDescriptionError.AppendLine();

                            log.Error(message);
                            log.Error(exception.StackTrace);
                            continue;
                        }
                    }
                    #endregion
                    // The end header ends with its own line break and AppendLine adds another,
                    // leaving a blank line after each file's section.
                    tmpDesc = "******************结束评分文件：'" + sp.FileName + "',解析方式：'" + parseTypeDesc + "'\r\n";
                    sbDescriptionAll.AppendLine(tmpDesc);
                    sbDescriptionAll.AppendLine("\r\n");
                    sbDescriptionError.AppendLine(tmpDesc);
                    sbDescriptionError.AppendLine("\r\n");
                    #region 关闭文件
                    CloseKsAnswerObject(objParse, sp.QuestType, sp.ParseType);
                    #endregion
                }
                finally
                {
                    // This CloseApp runs for every group: after a skip, after success and when an
                    // exception escapes.
                    CloseApp();
                }
            }

            // Both reports are built only when every group completes; an exception leaves them
            // empty.
            descAll = sbDescriptionAll.ToString();
            descError = sbDescriptionError.ToString();
            return score;
        }


        /// <summary>
        /// Only one application of each kind is held at a time; each open replaces the field and
        /// CloseApp quits it after every group.
        /// </summary>
        Microsoft.Office.Interop.Word._Application objAppWps = null;
        /// <summary>
        /// Set by GetOperObjectByType for workbooks and cleared by CloseApp after a successful
        /// Quit.
        /// </summary>
        Microsoft.Office.Interop.Excel._Application objAppExcel = null;
        /// <summary>
        /// Set by GetOperObjectByType for presentations and cleared by CloseApp after a successful
        /// Quit.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint._Application objAppPpt = null;


        /// <summary>
        /// 根据类型关闭打开的金山文档
        /// </summary>
        private void CloseApp()
        {
            // The outer catch keeps CloseApp from throwing; since it runs inside finally blocks,
            // an exception here would otherwise replace the one already on its way out of the
            // scoring loop.
            try
            {
                if (null != objAppWps)
                {
                    try
                    {
                        // Word's Quit takes its options by reference, so each value must be held
                        // in a local object.
                        object missing = System.Type.Missing;
                        object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                        // Word quits without saving, so the answer file on disk is not changed by
                        // scoring.
                        objAppWps.Quit(ref saveChanges, ref missing, ref missing);
                        // Clearing the field makes later CloseApp calls skip Word until another
                        // Word file is opened; if Quit throws, the field keeps its value.
                        objAppWps = null;
                    }
                    finally
                    {
                        //结束进程
                        if ("1".Equals(ScoringConst.GetAlneFenKillPro()))
                            SysUtils.KillProcess("WINWORD");
                    }
                }

                if (null != objAppExcel)
                {
                    try
                    {
                        // Excel's Quit takes no save option; the workbook has already been closed
                        // without saving by CloseKsAnswerObject when scoring reaches that call.
                        objAppExcel.Quit();
                        objAppExcel = null;
                    }
                    finally
                    {
                        //结束进程
                        if ("1".Equals(ScoringConst.GetAlneFenKillPro()))
                            SysUtils.KillProcess("EXCEL");
                    }

                }

                if (null != objAppPpt)
                {
                    try
                    {
                        // Same pattern as Excel: quit, clear the field, then optionally end
                        // processes by name in the finally block.
                        objAppPpt.Quit();
                        objAppPpt = null;
                    }
                    finally
                    {
                        //结束进程
                        if ("1".Equals(ScoringConst.GetAlneFenKillPro()))
                            SysUtils.KillProcess("POWERPNT");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("退出失败=========" + e.Message);
            }
        }


        /// <summary>
        /// 关闭金山文档
        /// </summary>
        /// <param name="objParse"></param>
        /// <param name="officeType"></param>
        /// <param name="parseType"></param>
        private void CloseKsAnswerObject(Object objParse, int officeType, int parseType)
        {
            // Uses the same type codes as GetOperObjectByType: 4 Word, 5 Excel, 6 PowerPoint; any
            // other type closes nothing.
            if (officeType == 4)
            {
                object missing = System.Type.Missing;
                object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

                // The cast gives null when the object is missing or of another kind, in which case
                // nothing is closed.
                Microsoft.Office.Interop.Word._Document _objDoc = objParse as Microsoft.Office.Interop.Word._Document;
                if (_objDoc != null)
                {
                    // Closing without saving keeps the answer file as the student left it.
                    _objDoc.Close(ref saveChanges, ref missing, ref missing);
                    _objDoc = null;
                }
            }
            else if (officeType == 5)
            {
                object missing = System.Type.Missing;
                Microsoft.Office.Interop.Excel._Workbook _objWorkbook = objParse as Microsoft.Office.Interop.Excel._Workbook;
                if (_objWorkbook != null)
                {
                    // The false argument closes the workbook without saving changes.
                    _objWorkbook.Close(false, missing, missing);
                    _objWorkbook = null;
                }
            }
            else if (officeType == 6)
            {
                Microsoft.Office.Interop.PowerPoint._Presentation _objPresentation = objParse as Microsoft.Office.Interop.PowerPoint._Presentation;
                if (_objPresentation != null)
                {
                    // The presentation was opened read-only, so closing it writes nothing back.
                    _objPresentation.Close();
                    _objPresentation = null;
                }
            }

        }

        /// <summary>
        /// 根据类型获取操作对象
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <param name="officeType"></param>
        /// <param name="parseType"></param>
        /// <returns></returns>
        private object GetOperObjectByType(string fileFullName, int officeType, int parseType)
        {
            // Each branch stores its application in a field so CloseApp can quit it after the
            // group, even if opening or scoring fails.
            if (officeType == 4)
            {
                object fileName = fileFullName;
                object missing = System.Reflection.Missing.Value;
                // The readOnly value is built but never passed to Documents.Open.
                object readOnly = true;
                object LinkToFile = false;
                // The application comes from KSApplicationFactory; this assignment replaces any
                // previous Word application reference held by the field.
                objAppWps = KSApplicationFactory.GetApplication_Word();
                Microsoft.Office.Interop.Word.Document objDoc = objAppWps.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref LinkToFile, ref missing, ref missing, ref missing, ref missing);
                // Activates the opened document before it is returned to the score points.
                objDoc.Activate();
                return objDoc;
            }
            else if (officeType == 5)
            {
                Microsoft.Office.Interop.Excel.Workbook objWorkbook;
                // This assignment replaces any previous Excel application reference held by the
                // field.
                objAppExcel = KSApplicationFactory.GetApplication_Excel();

                // Passed as the third argument of Workbooks.Open, which is the read-only flag, so
                // the workbook opens read-only.
                object readOnly = true;
                objWorkbook = objAppExcel.Workbooks.Open(
                    fileFullName, System.Type.Missing, readOnly, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing);


                return objWorkbook;
            }
            else if (officeType == 6)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation objPresentation = null;

                // This assignment replaces any previous PowerPoint application reference held by
                // the field.
                objAppPpt = KSApplicationFactory.GetApplication_PowerPoint();

                // Opens the file read-only, with no title and no window.
                objPresentation = objAppPpt.Presentations.Open(fileFullName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);

                return objPresentation;
            }
            // With null, CloseKsAnswerObject has nothing to close and CloseApp finds no field set
            // by this call.
            return null;
        }
        #endregion IQuest 成员

        #region 取出作答状态
        /// <summary>
        /// Lists each group's trimmed file name once; duplicates are dropped ignoring case and the
        /// first spelling is kept.
        /// </summary>
        public override AnswerState.WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath, string fileName)
        {
            // Builds the file list from the groups alone; the path and file-name parameters are
            // not read here.
            AnswerState.WELSAVIO12MKAnswerStateDetermine answerColl = new AnswerState.WELSAVIO12MKAnswerStateDetermine();
            List<string> lstFileEntry = new List<string>();
            string newFilename = "";
            foreach (ScorePointGroup spGrp in this.SpGroupLst)
            {
                #region 文件
                // Names are trimmed before the duplicate check, so " a.docx " and "a.docx" count
                // as one. Because scoring may overwrite a group's FileName with the name found on
                // disk, calling this after scoring can list that corrected name.
                newFilename = spGrp.FileName.Trim();
                // The LINQ Contains overload with a comparer makes the check case-insensitive:
                // "A.docx" and "a.DOCX" give one entry, spelled "A.docx" if that group comes
                // first.
                if (!lstFileEntry.Contains(newFilename, StringComparer.OrdinalIgnoreCase))
                {
                    lstFileEntry.Add(newFilename);
                    answerColl.AddFileEntry(newFilename);
                }
                #endregion
            }
            return answerColl;
        }

        /// <summary>
        /// Builds the scoring view from the answer state rather than from the files, so it lists
        /// the same deduplicated file names.
        /// </summary>
        public override AnswerState.WELSAVIO12MKAnswerScoringDetermine GetAnswerScoringDetermine(string ksPath, string questResourcePath, string fileName)
        {
            // The arguments are passed through unchanged to GetAnswerStateDetermine, which does
            // not use them.
            AnswerState.WELSAVIO12MKAnswerStateDetermine curState = this.GetAnswerStateDetermine(ksPath, questResourcePath, fileName);

            // The conversion of the state into the scoring form is left wholly to
            // ScoringStateConvertor.
            return AnswerState.ScoringStateConvertor.ConvertStateToScoringDetermine(curState);
        }
        #endregion 取出作答状态
    }
}
