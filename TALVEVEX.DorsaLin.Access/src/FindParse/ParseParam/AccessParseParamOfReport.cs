/*
 * Reads a property of an Access report, a report control or a report grouping level from the
 * database file whose path arrives as the input object, and returns it as a string answer.
 * GetKsAnswer validates the path, maps PropKey onto AccessReportEnum and opens one
 * AccessParserUtils for the file. It then picks GetReportCtlPropInfo for control properties,
 * GetReportGroupLevel for grouping and sorting, or GetReportPropInfo for report-wide values.
 * Exceptions from these lookups are stored in ErrInfo.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessParseParamOfReport : AccessParseParamOfBase
    {
        #region 报表属性

        /// <summary>
        /// Report searched by every parser call in GetKsAnswer.
        /// </summary>
        private string m_ReportName;
        public string ReportName
        {
            get { return m_ReportName; }
            set { m_ReportName = value; }
        }

        /// <summary>
        /// Control or field name passed to the control and grouping lookups; ignored for
        /// report-wide properties.
        /// </summary>
        private string m_ColumnName;
        public string ColumnName
        {
            get { return m_ColumnName; }
            set { m_ColumnName = value; }
        }
        #endregion

        #region 基本函数

        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfReport");
        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A non-string input returns null rather than an answer with ErrInfo, so callers must
            // handle null separately.
            if (obj == null || (obj as string) == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string accessFilePath = obj.ToString();
            if (!File.Exists(accessFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessReportEnum reportPropType = AccessReportEnum.NotSupport;
            try
            {
                // Matching ignores case; an unknown key throws and is folded into NotSupport,
                // which returns an answer carrying only ErrInfo.
                reportPropType = (AccessReportEnum)Enum.Parse(typeof(AccessReportEnum), PropKey, true);
            }
            catch (Exception ex)
            {
                reportPropType = AccessReportEnum.NotSupport;
            }
            if (reportPropType == AccessReportEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            AccessParserUtils accessParser = new AccessParserUtils(accessFilePath);

            switch (reportPropType)
            {
                #region 报表的属性核查

                case AccessReportEnum.IsExistsCtlOfReport:
                case AccessReportEnum.GetCtlType:
                case AccessReportEnum.GetSectionOfCtlReport:
                case AccessReportEnum.ReportBodyPropControlSource:
                case AccessReportEnum.ReportControlTop:
                case AccessReportEnum.ReportControlLeft:
                case AccessReportEnum.IsExistsLabelCtlOfReport:
                case AccessReportEnum.GetReportCtlText:
                case AccessReportEnum.ReportCtlForeColor:
                case AccessReportEnum.ReportCtlBackColor:
                case AccessReportEnum.ReportCtlFontName:
                case AccessReportEnum.ReportCtlFontSize:
                case AccessReportEnum.ReportCtlFontWeight:
                case AccessReportEnum.ReportCtlFontItalic:
                case AccessReportEnum.ReportBodyPropFormat:
                    {
                        #region 得到控件属性

                        // IllegalMarkParamException is caught first so its own Msg text becomes
                        // ErrInfo; any other exception contributes its Message.
                        try
                        {
                            string oneAnswerString = accessParser.GetReportCtlPropInfo(ReportName, ColumnName, reportPropType);
                            ksAnswer.KsAnswerTxt = oneAnswerString;
                        }
                        catch (IllegalMarkParamException ex)
                        {
                            ksAnswer.ErrInfo = ex.Msg;
                        }
                        catch (Exception ex)
                        {
                            ksAnswer.ErrInfo = ex.Message;
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region 分组属性

                // Grouping level, interval and sort order are resolved for ColumnName, which here
                // names the field the report groups or sorts on.
                case AccessReportEnum.ReportGroupLevel:
                case AccessReportEnum.GroupInterval:
                case AccessReportEnum.ReportSortOrder:
                    {
                        #region 得到分组属性

                        try
                        {
                            string oneAnswerString = accessParser.GetReportGroupLevel(ReportName, ColumnName, reportPropType);
                            ksAnswer.KsAnswerTxt = oneAnswerString;
                        }
                        catch (IllegalMarkParamException ex)
                        {
                            ksAnswer.ErrInfo = ex.Msg;
                        }
                        catch (Exception ex)
                        {
                            ksAnswer.ErrInfo = ex.Message;
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region 报表属性

                case AccessReportEnum.ReportRecordSource:
                case AccessReportEnum.ReportCaption:
                    {
                        #region 报表属性

                        try
                        {
                            // Report-wide properties need only the report name.
                            string oneAnswerString = accessParser.GetReportPropInfo(ReportName, reportPropType);
                            ksAnswer.KsAnswerTxt = oneAnswerString;
                        }
                        catch (IllegalMarkParamException ex)
                        {
                            ksAnswer.ErrInfo = ex.Msg;
                        }
                        catch (Exception ex)
                        {
                            ksAnswer.ErrInfo = ex.Message;
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region 函数属性
                // Supported enum values not listed above return the answer without setting text or
                // ErrInfo here.
                default:
                    //没有特殊规则
                    break;
                #endregion
            }
            return ksAnswer;
        }
        #endregion

        /// <summary>
        /// One-line description of the key, report and control; PropKeyParam and PropKeyDesc are
        /// not included, since no branch reads them.
        /// </summary>
        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';报表:'" + ReportName + "';控件:'" + ColumnName + "'";
        }
    }
}
