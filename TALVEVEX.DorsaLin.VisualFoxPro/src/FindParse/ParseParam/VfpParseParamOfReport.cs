/*
 * Reads one property of a Visual FoxPro report file and returns it as a string answer. GetKsAnswer
 * checks that the target folder is a string, maps PropKey to a VfpReportEnum value, and opens the
 * report file as a table in a new FoxApplication. It then runs a LOCATE/CONTINUE scan over the
 * report records for the chosen check, comparing record fields against Define1 or Define2. The
 * result goes into KsAnswerTxt and problems go into ErrInfo, and the finally block always releases
 * the Fox session through ClearVfpDb.
 */
using System;

using System.IO;
using System.Text.RegularExpressions;
using FoxServer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;


namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    /// <summary>
    /// 报表属性提取类
    /// 举例: 
    /// VfpReportEnum.ChkBzReportColNum 报表布局列数判断标准列数
    /// VfpReportEnum.ChkBzReportDirection 报表布局方向判断标准方向
    /// VfpReportEnum.ChkBzReportFieldLayout 报表布局格式判断标准列布局
    /// VfpReportEnum.ChkBzReportFieldSort 报表字段排序方式
    /// VfpReportEnum.ChkBzReportFieldList 报表字段列表判断标准字段
    /// VfpReportEnum.ChkReportCursor 报表控件判断控件源
    /// </summary>
    public class VfpParseParamOfReport : VfpParseParamOfBase
    {
        #region 属性及构造函数
        /// <summary>
        /// Logger named after this class; in the shown code it is used only to record a missing
        /// target path.
        /// </summary>
        ILogger log = LoggerClient.GetLogger("VfpParseParamOfReport");
        /// <summary>
        /// 报表文件
        /// </summary>
        public String ReportFile { get; set; }

        /// <summary>
        /// Accepts only identifier-shaped index tag names, such as "stu_no1", because the tag text
        /// is placed directly into the SET ORDER TO command.
        /// </summary>
        private static readonly Regex VfpTagName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");
        #endregion



        #region 重写从文件的xml节点指定的键从VFP文件中读取参数值
        /// <summary>
        /// 从目标文件中读取属性值
        /// 返回KsAnswer类型数据> 
        /// </summary>
        /// <param name="obj">obj为目标VFP文件连接字符串</param>
        /// <param name="scoringResourcePath">scoringresource路径</param>
        /// <returns>KsAnswer类型数据>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // Rejects both null and non-string values, because the folder path is later combined
            // with ReportFile.
            if (obj == null || obj as string == null)
            {
                String strErrInfo = "目标文件路径为空，程序返回。";
                log.Fatal(strErrInfo);
                ksAnswer.ErrInfo = strErrInfo;
                return ksAnswer;
            }

            VfpReportEnum vfpPropType = VfpReportEnum.NotSupport;
            try
            {
                // Matches case-insensitively. Any parse failure, such as an unknown key, falls
                // back to NotSupport.
                vfpPropType = (VfpReportEnum)Enum.Parse(typeof(VfpReportEnum), PropKey, true);//忽略大小写
            }
            catch (Exception)
            {
                vfpPropType = VfpReportEnum.NotSupport;
            }

            if (vfpPropType == VfpReportEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // The report file is looked up relative to the folder passed in obj.
            String reportFullPath = Path.Combine(obj.ToString(), ReportFile);
            if (!File.Exists(reportFullPath))
            {
                ksAnswer.ErrInfo = "未找到Report文件:" + ReportFile;
                return ksAnswer;
            }
            // A new Fox session is used for each call. The finally block clears it on every path
            // after this point, including the early returns inside the try.
            FoxApplication fa = new FoxApplication();
            try
            {
                // Opens the report file as a table, so each later LOCATE, CONTINUE and Eval works
                // on its records.
                fa.DoCmd("USE \"" + reportFullPath + "\"");

                #region 检查 报表布局列数 VfpReportEnum.ChkBzReportColNum
                if (vfpPropType == VfpReportEnum.ChkBzReportColNum)
                {
                    // Both the column count and the direction checks read the first record with
                    // Objtype=1. Column count returns its Vpos field.
                    fa.DoCmd("LOCATE FOR Objtype=1");
                    if (!fa.Eval("EOF()"))
                    {
                        ksAnswer.KsAnswerTxt = Convert.ToString(fa.Eval("Vpos"));
                    }
                    else
                    {
                        ksAnswer.ErrInfo = "要求设置报表布局列数没有设置";
                    }
                    return ksAnswer;
                }
                #endregion
                #region 检查 报表布局方向 VfpReportEnum.ChkBzReportDirection
                if (vfpPropType == VfpReportEnum.ChkBzReportDirection)
                {
                    fa.DoCmd("LOCATE FOR Objtype=1");
                    if (!fa.Eval("EOF()"))
                    {
                        // Direction is the Expr text of that same record, returned unchanged.
                        ksAnswer.KsAnswerTxt = Convert.ToString(fa.Eval("Expr"));
                    }
                    else
                    {
                        ksAnswer.ErrInfo = "要求设置报表布局方向没有设置";
                    }
                    return ksAnswer;
                }
                #endregion
                #region 检查 报表布局格式 VfpReportEnum.ChkBzReportFieldLayout
                if (vfpPropType == VfpReportEnum.ChkBzReportFieldLayout)
                {
                    // Scans every Objtype=8 record. Only those whose trimmed Expr is found inside
                    // Define2 take part in the check.
                    fa.DoCmd("LOCATE FOR Objtype=8");
                    if (fa.Eval("EOF()"))
                    {
                        ksAnswer.ErrInfo = "报表字段布局格式没有设置";
                        return ksAnswer;
                    }
                    bool isFirstRound = true;
                    String tmpReg = "";
                    String tmpExpr;
                    while (!fa.Eval("EOF()"))
                    {
                        tmpExpr = Convert.ToString(fa.Eval("Expr"));
                        if (!string.IsNullOrEmpty(tmpExpr) && Define2.IndexOf(tmpExpr.Trim()) != -1)//标题部分 定义的报表应该有该格式，否则下方的格式检查将失效
                        {
                            // When Define1 is "1", matching records are compared by vertical
                            // position; otherwise they are compared by horizontal position. The
                            // first match stores its position, and the second decides the result.
                            // For example, Vpos values 0.5 and 0.5 give "true", while 0.5 and 1.2
                            // give "false".
                            if (Define1 == "1")
                            {
                                if (isFirstRound)
                                {
                                    tmpReg = Convert.ToString(fa.Eval("Vpos"));
                                }
                                else
                                {
                                    if (StringUtils.IsEqualOfNumberic(tmpReg, Convert.ToString(fa.Eval("Vpos"))))
                                    {
                                        ksAnswer.KsAnswerTxt = "true";
                                    }
                                    else
                                    {
                                        ksAnswer.KsAnswerTxt = "false";
                                        ksAnswer.KsAnswerDescription = "报表字段布局格式应为列格式!";
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                if (isFirstRound)
                                {
                                    tmpReg = Convert.ToString(fa.Eval("Hpos"));
                                }
                                else
                                {
                                    if (StringUtils.IsEqualOfNumberic(tmpReg, Convert.ToString(fa.Eval("Hpos"))))
                                    {
                                        ksAnswer.KsAnswerTxt = "true";
                                    }
                                    else
                                    {
                                        ksAnswer.KsAnswerTxt = "false";
                                        ksAnswer.KsAnswerDescription = "要求设置报表字段布局格式应为行格式!";
                                    }
                                    break;
                                }
                            }
                            isFirstRound = false;
                        }
                        // CONTINUE moves to the next record that satisfies the last LOCATE
                        // condition.
                        fa.DoCmd("CONTINUE");
                    }
                    // The cursor reaches EOF only if a second matching record was never found, so
                    // the layout could not be judged. After a break the cursor is not at EOF, and
                    // no error is set.
                    if (fa.Eval("EOF()"))
                    {
                        ksAnswer.ErrInfo = "报表字段布局格式不正确。";
                    }
                    return ksAnswer;
                }
                #endregion
                #region 报表字段排序方式 VfpReportEnum.ChkBzReportFieldSort
                if (vfpPropType == VfpReportEnum.ChkBzReportFieldSort)
                {
                    // 由于，表格中可能存在为其他表格提供运算
                    // 因此，先自底至上跳过 Objtype=26 的记录并计数
                    // 再回到底部，向上跳过 计数 - 1 行，该行就是包含排序信息的行
                    try
                    {
                        fa.DoCmd("GO BOTTOM");
                        int skipUp = 0;
                        // Counts the run of consecutive Objtype=26 records at the end of the
                        // table. For a run of 3, the code goes back to the bottom and skips up 2,
                        // landing on the first record of that run. With a run of 0 or 1, it stays
                        // on the bottom record.
                        while (fa.Eval("Objtype") == 26)//向上跳过 Objtype=26 的记录
                        {
                            skipUp++;
                            fa.DoCmd("SKIP -1");
                        }
                        fa.DoCmd("GO BOTTOM");
                        if (skipUp > 1)
                        {
                            fa.DoCmd("SKIP -" + (skipUp - 1));
                        }
                        String cmd = fa.Eval("Expr");
                        // Both values are pulled from the Expr text of the chosen record.
                        String tmpCursorSource = VfpParseParamUtils.FindFormPropValueBy(cmd, "CursorSource");
                        String tmpOrder = VfpParseParamUtils.FindFormPropValueBy(cmd, "order");
                        // A double quote or ampersand in the source name is refused, because the
                        // name is embedded inside the quoted USE command below.
                        if (tmpCursorSource.IndexOf('"') != -1 || tmpCursorSource.IndexOf('&') != -1)
                        {
                            ksAnswer.ErrInfo = "所操作的表名:" + tmpCursorSource + "不正确";
                            return ksAnswer;
                        }
                        String cmdPath = Path.Combine(obj.ToString(), tmpCursorSource);
                        // The file existence check runs only for names containing ".dbf"; other
                        // names are passed to USE without a check.
                        if (tmpCursorSource.IndexOf(".dbf") != -1)//因为可以为其他表格提供运算，因此，使用cursor的地方不判断表是否存在
                        {
                            if (!File.Exists(cmdPath))
                            {
                                ksAnswer.ErrInfo = "所操作的表名:" + tmpCursorSource + "不存在";
                                return ksAnswer;
                            }

                        }

                        // When the helper returns this marker string, the order becomes empty, so
                        // SET ORDER TO is issued with no tag name.
                        if ("@@@NotFound###".Equals(tmpOrder))
                        {
                            tmpOrder = "";
                        }
                        tmpOrder = tmpOrder.Trim();
                        if (tmpOrder.Length > 0 && !VfpTagName.IsMatch(tmpOrder))
                        {
                            ksAnswer.ErrInfo = "报表排序索引名称不正确:" + tmpOrder;
                            return ksAnswer;
                        }
                        // This error setting is applied before the USE and SET ORDER steps that
                        // can fail on a bad table or tag. Those failures are caught just below and
                        // reported in ErrInfo.
                        fa.DoCmd("ON ERROR CANCEL");
                        fa.DoCmd("USE \"" + cmdPath + "\"");
                        fa.DoCmd("SET ORDER TO " + tmpOrder);
                        // The answer is the text form of DESCENDING() for the opened table and the
                        // order just set.
                        ksAnswer.KsAnswerTxt = Convert.ToString(fa.Eval("DESCENDING()"));
                    }
                    catch (Exception ex)
                    {
                        ksAnswer.ErrInfo = "读取报表字段排序方式时出错:" + ex.Message;
                    }
                    return ksAnswer;
                }
                #endregion
                #region 报表字段列表判断标准字段 VfpReportEnum.ChkBzReportFieldList

                // This branch does not return early and falls through to the final return. Later
                // checks do not run, because each one tests a different enum value.
                if (vfpPropType == VfpReportEnum.ChkBzReportFieldList)
                {
                    //检查报表字段表达式字段 

                    fa.DoCmd("LOCATE FOR Objtype=8");
                    String tmpReg = string.Empty;
                    int existField = 0;
                    int index;
                    while (!fa.Eval("EOF()"))
                    {
                        // Takes the text between the first and second dot of Expr, with a trailing
                        // comma added. For example, "student.name" becomes "name,", and "a.b.c"
                        // becomes "b,". An Expr with no dot is kept whole plus ",". The trailing
                        // comma keeps "name," from matching inside a longer field name in the
                        // comma-separated Define1 list.
                        tmpReg = Convert.ToString(fa.Eval("Expr")) + ",";
                        index = tmpReg.IndexOf(".");
                        if (index != -1)
                        {
                            tmpReg = tmpReg.Substring(index + 1);
                        }
                        index = tmpReg.IndexOf(".");
                        if (index != -1)
                        {
                            tmpReg = tmpReg.Substring(0, index) + ",";
                        }

                        if (Define1.IndexOf(tmpReg) != -1)//标准字段
                        {
                            // Each matching record adds one, so a field that appears twice is
                            // counted twice.
                            existField++;
                        }


                        fa.DoCmd("CONTINUE");
                    }
                    ksAnswer.KsAnswerTxt = existField.ToString();
                }
                #endregion
                #region 报表控件检查 VfpReportEnum.ChkReportCursor
                // 由于，表格中可能存在为其他表格提供运算
                // 因此，自顶至底读取记录，找到了真正的 Report Dateenviroment  Objtype=26
                if (vfpPropType == VfpReportEnum.ChkReportCursor)
                {
                    // Takes the first Objtype=26 record from the top. If there is none, the answer
                    // stays empty with no error set.
                    fa.DoCmd("LOCATE FOR Objtype=26");
                    String cmdReport = string.Empty;
                    if (!fa.Eval("EOF()"))
                    {
                        cmdReport = Convert.ToString(fa.Eval("Expr"));
                        // Closes the report table once its Expr text has been copied out.
                        fa.DoCmd("USE");//Report Dataenviroment 是一个表格
                        int index = cmdReport.IndexOf("CursorSource =");
                        if (index != -1)
                        {
                            // Drops 15 characters from the start of "CursorSource =" (14
                            // characters plus one more) and turns line breaks into ";". For
                            // example, "CursorSource = t1.dbf\r\nAlias = x" becomes "t1.dbf;Alias
                            // = x". If the key is absent, the whole Expr is returned.
                            cmdReport = cmdReport.Substring(index + 15).Replace("\r\n", ";");
                        }

                        ksAnswer.KsAnswerTxt = cmdReport;
                    }
                }
                #endregion
                #region 检查报表控件的标题的内容 VfpReportEnum.ChkBzReportTitle VfpReportEnum.ChkBzReportTitleFontName VfpReportEnum.ChkBzReportTitleFontSize
                if (vfpPropType == VfpReportEnum.ChkBzReportTitle ||
                    vfpPropType == VfpReportEnum.ChkBzReportTitleFontName ||
                    vfpPropType == VfpReportEnum.ChkBzReportTitleFontSize)
                {
                    // All three title checks share one scan and then differ only in which value
                    // they report.
                    fa.DoCmd("LOCATE FOR Objtype=5");
                    //Objtype=5 判断是否为报表控件的标题

                    String tmpReg = string.Empty;
                    String fontname = string.Empty;
                    String fontsize = string.Empty;
                    bool isfind = false;
                    while (!fa.Eval("EOF()"))
                    {
                        tmpReg = Convert.ToString(fa.Eval("Expr"));
                        // Quotes are removed, the text is trimmed and lowercased, and a comma is
                        // appended before the case-insensitive substring search for Define1. The
                        // first record that matches wins.
                        tmpReg = tmpReg.Replace("\"", "").Trim().ToLower() + ",";
                        int index = tmpReg.IndexOf(Define1.ToLower());
                        if (index != -1)
                        {
                            isfind = true;
                            // The font face is trimmed; the font size is kept as Fox returns it in
                            // string form.
                            fontname = Convert.ToString(fa.Eval("Fontface")).Trim();
                            fontsize = Convert.ToString(fa.Eval("Fontsize"));
                            break;
                        }

                        fa.DoCmd("CONTINUE");
                    }
                    // A title that is not found is reported as "false", not as an error. The font
                    // checks instead set ErrInfo when no title is found.
                    if (vfpPropType == VfpReportEnum.ChkBzReportTitle)
                    {
                        ksAnswer.KsAnswerTxt = isfind ? "true" : "false";
                        return ksAnswer;
                    }
                    if (vfpPropType == VfpReportEnum.ChkBzReportTitleFontName)
                    {
                        if (isfind)
                        {
                            ksAnswer.KsAnswerTxt = fontname;
                        }
                        else
                        {
                            ksAnswer.ErrInfo = "未找到考生作答的标题！";
                        }
                    }
                    else if (vfpPropType == VfpReportEnum.ChkBzReportTitleFontSize)
                    {
                        if (isfind)
                        {
                            ksAnswer.KsAnswerTxt = fontsize;
                        }
                        else
                        {
                            ksAnswer.ErrInfo = "未找到考生作答的标题！";
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from the Fox session, including one raised by the early branches,
                // ends up in ErrInfo.
                ksAnswer.ErrInfo = "获取属性时出错:" + ex.Message;
            }
            finally
            {
                VfpParseParamUtils.ClearVfpDb(fa);
            }
            return ksAnswer;
        }
        #endregion

        /// <summary>
        /// Builds a one-line description from PropKey and ReportFile, for example
        /// "属性键:'ChkReportCursor';报表文件:'r1.frx'".
        /// </summary>
        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';报表文件:'" + ReportFile + "'";
        }
    }
}
