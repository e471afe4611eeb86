/*
 * Reads design-time facts about saved queries and reports in the Access file named by
 * AccessDBFile, and runs a saved query, all through the Access application instance that
 * AccessAppMng.GetAccessAppIns hands out. Each public method opens the database on that instance,
 * finds its object by name, and answers with a string chosen by an enum selector. Each method then
 * closes the database in a finally block, so every call stands alone and leaves nothing open for
 * the next one. Query lookups walk the DAO QueryDefs of CurrentDb, while report lookups open the
 * report hidden in design view and read it from the open Reports collection. Read failures are
 * logged and rethrown, a failed query run is only logged, and an empty string is the answer when
 * the named object, control or requested kind is not found.
 */
using Microsoft.Office.Interop.Access.Dao;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using System;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public partial class AccessParserUtils
    {
        #region 获取指定Query信息

        /// <summary>
        /// 获取Query信息
        /// </summary>
        /// <param name="queryName">Query</param>
        /// <param name="columnName">列名</param>
        /// <param name="accQueryEnu">类型</param>
        /// <returns>Query信息</returns>
        public String GetQueryFieldInfo(String queryName, String columnName, AccessQueryEnum accQueryEnu)
        {
            // Stays empty unless a branch returns, so the caller gets it when no query of that
            // name exists, when the query has no field named columnName, or when accQueryEnu names
            // none of the handled kinds.
            string resultStr = string.Empty;
            var accApp = AccessAppMng.GetAccessAppIns();
            Database queryDB = null;
            try
            {
                // The file is opened non-exclusively with an empty password. CloseAccess in the
                // finally block gets both the application and the DAO database, and being in
                // finally it runs on every exit, including the early returns inside the loops.
                accApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                queryDB = accApp.CurrentDb();
                foreach (QueryDef q in queryDB.QueryDefs)
                {
                    // Query names match ordinally without regard to case, so "qrySales" finds
                    // "QRYSALES". A non-matching query is skipped before any of its fields are
                    // touched.
                    if (!q.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // FieldNumber answers as soon as the query is found and ignores columnName. It
                    // returns the field count as text, for example "5" for a query with five
                    // output fields.
                    if (accQueryEnu == AccessQueryEnum.FieldNumber)
                        return q.Fields.Count + "";
                    foreach (Field fieldInfo in q.Fields)
                    {
                        // Field names also match case-insensitively. Only the first matching field
                        // is read, since every handled kind returns from inside this loop.
                        if (!fieldInfo.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            continue;
                        if (accQueryEnu == AccessQueryEnum.SourceTable)
                            return fieldInfo.SourceTable;
                        else if (accQueryEnu == AccessQueryEnum.SourceField)
                            return fieldInfo.SourceField;
                        else if (accQueryEnu == AccessQueryEnum.FieldFormat)
                        {
                            // Reads the field's Format property through its Properties collection.
                            // Any exception from the lookup, or from ToString on a null Value,
                            // goes to the catch below and is rethrown after logging.
                            string formatType = fieldInfo.Properties["Format"].Value.ToString();
                            // Maps each named Access format to its Chinese display name, for
                            // example "Short Date" becomes "短日期". The match is exact and
                            // case-sensitive, so "short date" falls to the default branch.
                            switch (formatType)
                            {
                                case "General Number":
                                    formatType = "常规数字";
                                    break;
                                case "Fixed":
                                    formatType = "固定";
                                    break;
                                case "Standard":
                                    formatType = "标准";
                                    break;
                                case "Percent":
                                    formatType = "百分比";
                                    break;
                                case "Scientific":
                                    formatType = "科学记数";
                                    break;
                                case "General Date":
                                    formatType = "常规日期";
                                    break;
                                case "Long Date":
                                    formatType = "长日期";
                                    break;
                                case "Medium Date":
                                    formatType = "中日期";
                                    break;
                                case "Short Date":
                                    formatType = "短日期";
                                    break;
                                case "Long Time":
                                    formatType = "长时间";
                                    break;
                                case "Medium Time":
                                    formatType = "中时间";
                                    break;
                                case "Short Time":
                                    formatType = "短时间";
                                    break;
                                case "True/False":
                                    formatType = "真/假";
                                    break;
                                case "Yes/No":
                                    formatType = "是/否";
                                    break;
                                case "On/Off":
                                    formatType = "开/关";
                                    break;
                                default:
                                    // A custom format that starts with "€#" and also has a "€-#"
                                    // part is reported as "欧元", for example
                                    // "€#,##0.00;€-#,##0.00". A format such as "€#,##0.00" without
                                    // the negative part, like any other unlisted format, comes
                                    // back unchanged.
                                    if (formatType.StartsWith("€#", StringComparison.Ordinal))
                                    {
                                        if (formatType.IndexOf("€-#") != -1)
                                            formatType = "欧元";
                                    }
                                    break;
                            }

                            // Returns the mapped name, or the raw format text when the default
                            // branch left it alone.
                            return formatType;
                        }
                        else if (accQueryEnu == AccessQueryEnum.DecimalPlaces)
                            return fieldInfo.Properties["DecimalPlaces"].Value.ToString();
                        else if (accQueryEnu == AccessQueryEnum.Expression)
                            return fieldInfo.Properties["Expression"].Value.ToString();
                    }
                }
                // Reached only after all queries were scanned without a return. The miss is logged
                // at Debug level, and the empty resultStr is returned below after the finally
                // block closes the database.
                log.Debug("未找到指定Query'" + queryName + "'中列字段'" + columnName + "'");
            }
            catch (Exception ex)
            {
                // The exception is logged with the query and column names and then rethrown to the
                // caller; the finally block still closes Access first.
                log.Debug("获取'" + queryName + "'Query中列字段'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseAccess(ref accApp, ref queryDB);
            }
            return resultStr;
        }

        /// <summary>
        /// 获取指定Query的SQL语句
        /// </summary>
        /// <param name="queryName">Query名称</param>
        /// <returns>SQL语句</returns>
        public String GetQuerySQLString(String queryName)
        {
            // Returned when no query name matches, using the same case-insensitive ordinal
            // comparison as GetQueryFieldInfo.
            string strSQL = string.Empty;
            var accApp = AccessAppMng.GetAccessAppIns();
            Database queryDB = null;
            try
            {
                accApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                queryDB = accApp.CurrentDb();
                foreach (QueryDef q in queryDB.QueryDefs)
                {
                    if (!q.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // Returns the stored SQL text of the first matching query. The finally block
                    // closes the database after this return value has been taken.
                    return q.SQL;
                }
                // Logged only when the loop finished without finding a match.
                log.Debug("未找到指定Query'" + queryName + "'");
            }
            catch (Exception ex)
            {
                log.Debug("获取Query'" + queryName + "'SQL时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseAccess(ref accApp, ref queryDB);
            }
            return strSQL;
        }

        /// <summary>
        /// 执行查询的Query
        /// </summary>
        /// <param name="queryName">Query名称</param>
        public void ExecuteQuery(String queryName)
        {
            // Unlike the readers, this method returns nothing and does not rethrow, so a caller
            // learns of a failed run only from the Debug log.
            Microsoft.Office.Interop.Access.Application accApp = AccessAppMng.GetAccessAppIns();
            Database queryDB = null;
            try
            {
                accApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                queryDB = accApp.CurrentDb();

                foreach (QueryDef q in queryDB.QueryDefs)
                {
                    if (!q.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // dbFailOnError makes DAO roll back the query's updates and raise an error if
                    // any of them fail, and that error lands in the catch below. The break stops
                    // after the first query whose name matches, while an unknown name runs nothing
                    // and logs nothing.
                    q.Execute(RecordsetOptionEnum.dbFailOnError);
                    break;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. Control then continues to the finally block, and
                // the method returns normally.
                log.Debug("执行查询Query时出错。出错信息为:" + ex.Message);
            }
            finally
            {
                CloseAccess(ref accApp, ref queryDB);
            }
        }

        #endregion

        #region 报表信息获取

        /// <summary>
        /// 获取报表控件属性信息
        /// </summary>
        /// <param name="reportName">报表名称</param>
        /// <param name="columnName">控件名称</param>
        /// <param name="accEnum">类型</param>
        /// <returns>控件属性信息</returns>
        public String GetReportCtlPropInfo(String reportName, String columnName, AccessReportEnum accEnum)
        {
            // Returned when the named report opens but no control's name matches, or when a
            // matching control is of a kind the chosen branch does not read. A missing report
            // throws instead.
            String returnStr = string.Empty;
            Microsoft.Office.Interop.Access.Application accApp = AccessAppMng.GetAccessAppIns();
            try
            {
                // Warnings are turned off and the instance is kept hidden before the report opens
                // in design view, so no Access prompt waits for input while reading its controls
                // and layout properties.
                accApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                accApp.DoCmd.SetWarnings(false);
                accApp.Visible = false;
                accApp.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value, Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);

                Microsoft.Office.Interop.Access.Report access_report = null;
                // The report is taken from the Reports collection of open reports, which is why
                // OpenReport must come first. The name is trimmed on the caller's side only and
                // compared ordinally with case, so " Sales " finds "Sales" but "sales" does not.
                foreach (Microsoft.Office.Interop.Access.Report r in accApp.Reports)
                {
                    if (reportName.Trim().Equals(r.Name))
                    {
                        access_report = r;
                        break;
                    }
                }
                // A name that does not appear here throws IllegalMarkParamException. The catch
                // below logs it again and rethrows it, and CloseReportAccess still runs.
                if (access_report == null)
                {
                    string strMsg = "未找到指定报表'" + reportName;
                    log.Debug(strMsg);
                    throw new IllegalMarkParamException("", strMsg);
                }

                // Every control is cast directly to Control to read its name, so a member that is
                // not a Control would throw InvalidCastException. Names are trimmed on both sides
                // and compared case-insensitively.
                foreach (Object reportControl in access_report.Controls)
                {
                    if (((Microsoft.Office.Interop.Access.Control)reportControl).Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first control whose name matches is examined, because each
                        // handled selector returns inside this block. A selector with no branch
                        // here lets the loop move on, and the method ends at the not-found log
                        // with an empty result.
                        if (accEnum == AccessReportEnum.IsExistsCtlOfReport)
                        {
                            // Existence check; when no control matches at all, the method returns
                            // an empty string, not "false".
                            return "true";
                        }
                        else if (accEnum == AccessReportEnum.IsExistsLabelCtlOfReport)
                        {
                            // Gives "false" when the matching control is not a Label, for example
                            // a text box of that name. A report with no control of that name gives
                            // an empty string instead.
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.Label);

                            if (controlInfo != null)
                            {
                                return "true";
                            }
                            else
                            {
                                return "false";
                            }
                        }
                        else if (accEnum == AccessReportEnum.GetCtlType)
                        {
                            // This returns the Access control-type constant as its decimal text.
                            return ((Microsoft.Office.Interop.Access.Control)reportControl).ControlType + "";
                        }
                        else if (accEnum == AccessReportEnum.GetSectionOfCtlReport)
                        {
                            // Section is read from text boxes and labels only, and other control
                            // kinds fall through to the empty string. Section.ToString gives the
                            // section number as text.
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                return controlInfo.Section.ToString();
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.Section.ToString();
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportBodyPropControlSource || accEnum == AccessReportEnum.ReportBodyPropFormat)
                        {
                            // Control source and format are read from text boxes only, so a label
                            // or button of that name gives an empty string. The inner check always
                            // takes one of its two branches, since the outer condition admits only
                            // these two selectors.
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                if (accEnum == AccessReportEnum.ReportBodyPropControlSource)
                                    return controlInfo.ControlSource;
                                else if (accEnum == AccessReportEnum.ReportBodyPropFormat)
                                    return controlInfo.Format;
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportControlTop)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                // Top is passed through ScoringConst.ConvertToCm and the result is
                                // appended to "" to form text. Labels get the same conversion, and
                                // other kinds give an empty string.
                                return ScoringConst.ConvertToCm(controlInfo.Top) + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return ScoringConst.ConvertToCm(controlInfo2.Top) + "";
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportControlLeft)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                // Left mirrors the Top branch: text boxes are tried first, then
                                // labels, through the same ConvertToCm call.
                                return ScoringConst.ConvertToCm(controlInfo.Left) + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return ScoringConst.ConvertToCm(controlInfo2.Left) + "";
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.GetReportCtlText)
                        {
                            // A text box gives its ControlSource, the text it shows in design view,
                            // while labels and command buttons give their Caption. Any other
                            // control kind yields an empty string.
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                return controlInfo.ControlSource;
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.Caption;
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.Caption;
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportCtlForeColor)
                        {
                            // ForeColor is the control's numeric value turned into decimal text.
                            // Text boxes, labels and command buttons are tried in that order, and
                            // any other kind gives an empty string.
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                return controlInfo.ForeColor + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.ForeColor + "";
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.ForeColor + "";
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportCtlBackColor)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                // BackColor follows the same three-kind order as ForeColor and
                                // also yields decimal text.
                                return controlInfo.BackColor + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.BackColor + "";
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.BackColor + "";
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportCtlFontName)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                // FontName is returned exactly as the control reports it, with no
                                // conversion.
                                return controlInfo.FontName;
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.FontName;
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.FontName;
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportCtlFontSize)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                // FontSize and, in the next branch, FontWeight are numbers turned
                                // into their text form.
                                return controlInfo.FontSize + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.FontSize + "";
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.FontSize + "";
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportCtlFontWeight)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                return controlInfo.FontWeight + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.FontWeight + "";
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.FontWeight + "";
                                }
                            }
                            return returnStr;
                        }
                        else if (accEnum == AccessReportEnum.ReportCtlFontItalic)
                        {
                            var controlInfo = (reportControl as Microsoft.Office.Interop.Access.TextBox);
                            if (controlInfo != null)
                            {
                                // FontItalic is a Boolean, so concatenation gives "True" or
                                // "False", not the lowercase text of the existence checks.
                                return controlInfo.FontItalic + "";
                            }
                            else
                            {
                                var controlInfo2 = (reportControl as Microsoft.Office.Interop.Access.Label);
                                if (controlInfo2 != null)
                                {
                                    return controlInfo2.FontItalic + "";
                                }

                                var controlInfo3 = (reportControl as Microsoft.Office.Interop.Access.CommandButton);
                                if (controlInfo3 != null)
                                {
                                    return controlInfo3.FontItalic + "";
                                }
                            }
                            return returnStr;
                        }
                    }
                }

                // Reached when no control name matched or the selector had no branch. After
                // logging, the finally block closes the report and the empty string is returned.
                log.Debug("未找到指定Report'" + reportName + "'中列字段'" + columnName + "'");
            }
            catch (Exception ex)
            {
                // Logs and rethrows every failure, including the IllegalMarkParamException thrown
                // above for a missing report.
                log.Debug("获取报表'" + reportName + "'列字段'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                // Closes the report without saving and then closes the database. It swallows its
                // own errors, so a close failure cannot replace the exception being rethrown or
                // the value being returned.
                CloseReportAccess(ref accApp, reportName);
            }
            return returnStr;
        }

        /// <summary>
        /// 获取报表中分组标示
        /// </summary>
        /// <param name="reportName">报表名称</param>
        /// <param name="column">(0/1/2)</param>
        /// <param name="accEnum">类型</param>
        /// <returns>分组信息</returns>
        public String GetReportGroupLevel(String reportName, String column, AccessReportEnum accEnum)
        {
            // Uses the same open-and-find steps as GetReportCtlPropInfo. The empty string comes
            // back only when accEnum is none of the three group-level selectors.
            String returnStr = string.Empty;
            Microsoft.Office.Interop.Access.Application accApp = AccessAppMng.GetAccessAppIns();
            try
            {
                accApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                accApp.DoCmd.SetWarnings(false);
                accApp.Visible = false;
                accApp.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);

                Microsoft.Office.Interop.Access.Report access_report = null;
                foreach (Microsoft.Office.Interop.Access.Report r in accApp.Reports)
                {
                    if (reportName.Trim().Equals(r.Name))
                    {
                        access_report = r;
                        break;
                    }
                }
                if (access_report == null)
                {
                    string strMsg = "未找到指定报表'" + reportName;
                    log.Debug(strMsg);
                    throw new IllegalMarkParamException("", strMsg);
                }

                if (accEnum == AccessReportEnum.ReportGroupLevel)
                {
                    // column is parsed with Convert.ToInt32 as a zero-based GroupLevel index, so
                    // "0" reads the first grouping or sorting level. A null column parses to 0,
                    // while non-numeric text throws FormatException, which is logged and rethrown.
                    return access_report.GroupLevel[Convert.ToInt32(column)].ControlSource;
                }
                else if (accEnum == AccessReportEnum.GroupInterval)
                {
                    // GroupInterval is converted with Convert.ToString, giving its numeric value
                    // as text.
                    return Convert.ToString((access_report.GroupLevel[Convert.ToInt32(column)].GroupInterval));
                }
                else if (accEnum == AccessReportEnum.ReportSortOrder)
                {
                    // SortOrder is appended to "" to form its text, so the caller receives
                    // Access's raw value rather than a translated name.
                    return access_report.GroupLevel[Convert.ToInt32(column)].SortOrder + "";
                }
            }
            catch (Exception ex)
            {
                log.Debug("获取报表'" + reportName + "'属性信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseReportAccess(ref accApp, reportName);
            }
            return returnStr;
        }

        /// <summary>
        /// 获取报表信息
        /// </summary>
        /// <param name="reportName">报表名称</param>
        /// <param name="accEnum">类型</param>
        /// <returns>报表信息</returns>
        public String GetReportPropInfo(String reportName, AccessReportEnum accEnum)
        {
            // Only RecordSource and Caption are handled, and any other selector leaves this empty
            // string.
            String returnStr = string.Empty;
            Microsoft.Office.Interop.Access.Application accApp = AccessAppMng.GetAccessAppIns();
            try
            {
                accApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                accApp.DoCmd.SetWarnings(false);
                accApp.Visible = false;
                accApp.DoCmd.OpenReport(reportName, Microsoft.Office.Interop.Access.AcView.acViewDesign,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                    Microsoft.Office.Interop.Access.AcWindowMode.acWindowNormal, System.Reflection.Missing.Value);

                Microsoft.Office.Interop.Access.Report access_report = null;
                foreach (Microsoft.Office.Interop.Access.Report r in accApp.Reports)
                {
                    if (reportName.Trim().Equals(r.Name))
                    {
                        access_report = r;
                        break;
                    }
                }
                if (access_report == null)
                {
                    string strMsg = "未找到指定报表'" + reportName;
                    log.Debug(strMsg);
                    throw new IllegalMarkParamException("", strMsg);
                }

                // RecordSource is returned as stored, which may be a table or query name or an SQL
                // statement.
                if (accEnum == AccessReportEnum.ReportRecordSource)
                    return access_report.RecordSource;
                else if (accEnum == AccessReportEnum.ReportCaption)
                    return access_report.Caption;
            }
            catch (Exception ex)
            {
                log.Debug("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseReportAccess(ref accApp, reportName);
            }
            return returnStr;
        }

        #endregion

        /// <summary>
        /// 释放Report资源，解决客户端Access进程无法退出的问题
        /// </summary>
        /// <param name="app">Application实例</param>
        /// <param name="reportName">报表名称</param>
        private void CloseReportAccess(ref Microsoft.Office.Interop.Access.Application app, string reportName)
        {
            // The outer try keeps any failure here from escaping into the caller's finally block.
            try
            {
                // An empty name skips the report close and goes straight to closing the database.
                if (!string.IsNullOrEmpty(reportName))
                {
                    try
                    {
                        // acSaveNo discards design-view changes, so reading does not save the
                        // report. This close has its own try so that CloseCurrentDatabase below
                        // still runs when closing the report fails.
                        app.DoCmd.Close(Microsoft.Office.Interop.Access.AcObjectType.acReport, reportName,
                            Microsoft.Office.Interop.Access.AcCloseSave.acSaveNo);
                    }
                    catch (Exception closeEx)
                    {
                        log.Debug("关闭access发生错误,程序继续，错误信息:" + closeEx.Message);
                    }
                }

                // Closes the database but leaves the application instance running. app is taken by
                // ref, yet this method neither reassigns it nor quits it.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                log.Debug("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }
    }
}
