/*
 * Computes a candidate's answer for one SQL-based scoring point against an Access database file.
 * GetKsAnswer checks that the target is a path string naming an existing file and maps PropKey
 * onto AccessSqlQryEnum. It then makes the AccessParserUtils calls for that check kind and stores
 * the outcome in KsAnswerTxt, or a message in ErrInfo. SQLString must be set before the call; the
 * record-comparison kinds also need StdAnswerSQLString. ReplaceLikeOperator serves only the
 * query-replace kind.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.IO;
using System.Data;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessParseParamOfSqlQry : AccessParseParamOfBase
    {
        /// <summary>
        /// Logger for this instance; the count and image-size branches write the failing SQL and
        /// exception message here at Debug level.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfSqlQry");

        /// <summary>
        /// Query run against the target file; the record-comparison kinds hold its result against
        /// StdAnswerSQLString, and the query-replace kind passes it through GetQuerySQLString
        /// first.
        /// </summary>
        public string SQLString { get; set; }

        /// <summary>
        /// Reference query for the three record-comparison kinds; QryCount and ImageSize do not
        /// read it.
        /// </summary>
        public string StdAnswerSQLString { get; set; }

        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Only a string is accepted as target; anything else, including null, yields a null
            // answer rather than a KsAnswerOfString carrying ErrInfo.
            if (obj == null || obj as string == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string targetFilePath = obj.ToString();
            if (!File.Exists(targetFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;//答案：文件找不到技术点处理
            }

            AccessSqlQryEnum accessSqlQry = AccessSqlQryEnum.NotSupport;
            try
            {
                // The parse ignores case, so a PropKey of qrycount selects QryCount; an unknown or
                // null key throws and falls back to NotSupport.
                accessSqlQry = (AccessSqlQryEnum)Enum.Parse(typeof(AccessSqlQryEnum), PropKey, true);
            }
            catch (Exception)
            {
                accessSqlQry = AccessSqlQryEnum.NotSupport;
            }

            if (accessSqlQry == AccessSqlQryEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            AccessParserUtils accessParser = new AccessParserUtils(targetFilePath);
            if (accessSqlQry == AccessSqlQryEnum.QryCount)
            {
                try
                {
                    ksAnswer.KsAnswerTxt = accessParser.ExecuteScalarCount(SQLString);
                }
                catch (Exception ex)
                {
                    log.Debug(string.Format("执行Sql语句'{0}'时出错：{1}", SQLString, ex.Message));
                    ksAnswer.ErrInfo = "执行Sql出错，详细信息请查看日志";
                }
                return ksAnswer;
            }
            else if (accessSqlQry == AccessSqlQryEnum.ImageSize)
            {
                try
                {
                    ksAnswer.KsAnswerTxt = accessParser.GetImageSize(SQLString);
                }
                catch (Exception ex)
                {
                    log.Debug(string.Format("执行Sql语句'{0}'时出错：{1}", SQLString, ex.Message));
                    ksAnswer.ErrInfo = "执行Sql出错，详细信息请查看日志";
                }
                return ksAnswer;
            }
            else if (accessSqlQry == AccessSqlQryEnum.RecordEqual)
            {
                try
                {
                    // On failure KsAnswerTxt stays unset and only a generic ErrInfo is set, with
                    // nothing written to the log.
                    ksAnswer.KsAnswerTxt = accessParser.CompareRecord(StdAnswerSQLString, SQLString);
                }
                catch
                {
                    ksAnswer.ErrInfo = "执行Sql出错，详细信息请查看日志";
                }
            }
            else if (accessSqlQry == AccessSqlQryEnum.RecordEqualOfQueryReplace)
            {
                // The candidate's query text is fetched, its wildcards are rewritten, and the
                // rewritten text is compared with the reference query's records.
                string ksQuerySql = accessParser.GetQuerySQLString(SQLString);
                string ksQuerySqlReplaced = ReplaceLikeOperator(ksQuerySql);
                ksAnswer.KsAnswerTxt = accessParser.CompareRecord(StdAnswerSQLString, ksQuerySqlReplaced);
            }
            else if (accessSqlQry == AccessSqlQryEnum.RecordEqualOfDao)
            {
                try
                {
                    // The reference rows are loaded into a DataTable first; an
                    // IllegalMarkParamException supplies its own Msg, and any other exception
                    // supplies its Message.
                    DataTable dtExpedRecord = accessParser.QueryAccTableDataBySql(StdAnswerSQLString);
                    ksAnswer.KsAnswerTxt = accessParser.GetAccessDaoRecordSet(dtExpedRecord, SQLString);
                }
                catch (IllegalMarkParamException parEx)
                {
                    ksAnswer.ErrInfo = parEx.Msg;
                }
                catch (Exception ee)
                {
                    ksAnswer.ErrInfo = ee.Message;
                }
            }
            // Reached by the three record-comparison branches, which do not return inside their
            // blocks.
            return ksAnswer;
        }

        /// <summary>
        /// Leaves text before the first case-insensitive match of the letters like untouched and
        /// turns each * into % and each ? into _ from there on. For example, SELECT * FROM T WHERE
        /// N LIKE 'A*?' keeps SELECT * and ends LIKE 'A%_'. Text with no match comes back
        /// unchanged.
        /// </summary>
        private string ReplaceLikeOperator(string ksQuerySqlText)
        {
            const string flag = "like";
            int likeFlagIdx = ksQuerySqlText.IndexOf(flag, StringComparison.OrdinalIgnoreCase);
            if (likeFlagIdx == -1)
            {
                return ksQuerySqlText;
            }

            return ksQuerySqlText.Substring(0, likeFlagIdx) + ksQuerySqlText.Substring(likeFlagIdx).Replace("*", "%").Replace("?", "_");
        }

        public override string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
    }
}
