/*
 * Reads one property of a saved query in an Access database file and wraps it in an answer object.
 * GetKsAnswer checks the path, maps the inherited PropKey text to an AccessQueryEnum value, builds
 * one AccessParserUtils over the file, then branches on that key. Most keys fetch a column
 * attribute through GetQueryFieldInfo using QueryName and ColumnName. The SQL-string key parses
 * the query's SQL text, with ColumnName picking the parsing mode and PropKeyDesc giving a table
 * name or expected fields. The execute key runs the query.
 */
using System;
using System.IO;
using System.Linq;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessParseParamOfQuery : AccessParseParamOfBase
    {
        /// <summary>
        /// 2013.05.20
        /// 用于记录Query查询名称。
        /// </summary>
        private string _queryName;
        /// <summary>
        /// 获取或设置Query查询的名称。
        /// </summary>
        public string QueryName { get { return _queryName; } set { _queryName = value; } }

        /// <summary>
        /// 2013.05.20
        /// 用于记录Query查询的列字段名或者插入查询的表值。
        /// </summary>
        private string _columnName;
        /// <summary>
        /// 获取或设置Query查询的列字段名或者插入查询的表值。
        /// </summary>
        public string ColumnName { get { return _columnName; } set { _columnName = value; } }
        /// <summary>
        /// 2013.05.20
        /// 获取满足条件的表中字段信息。
        /// </summary>
        /// <param name="obj">文件源</param>
        /// <returns>返回组织好的IKsAnswer</returns>
        public override IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            // Anything that is not a non-null string returns null rather than an answer object, so
            // callers must handle a null result separately from ErrInfo.
            if (obj == null || obj as string == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string sFilePath = obj.ToString();
            if (!File.Exists(sFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessQueryEnum eKey = AccessQueryEnum.NotSupport;
            try
            {
                // Parsing ignores case. An unknown or null PropKey throws and is mapped to
                // NotSupport, so it ends in the same "unsupported" error as the explicit
                // NotSupport value.
                eKey = (AccessQueryEnum)Enum.Parse(typeof(AccessQueryEnum), PropKey, true);
            }
            catch (Exception)
            {
                eKey = AccessQueryEnum.NotSupport;
            }

            if (eKey == AccessQueryEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // Built only after the checks pass, and shared by every branch below.
            AccessParserUtils apu = new AccessParserUtils(sFilePath);
            if (eKey == AccessQueryEnum.SourceTable)
            {
                try
                {
                    string sReturn = apu.GetQueryFieldInfo(QueryName, ColumnName, eKey);
                    ksAnswer.KsAnswerTxt = sReturn;
                    // An empty or null result is not treated as an error: ErrInfo stays unset and
                    // only the description explains the missing value.
                    if (string.IsNullOrEmpty(sReturn))
                    {
                        ksAnswer.KsAnswerDescription = "未找到'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceTable信息";
                    }
                }
                catch (Exception)
                {
                    ksAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceTable信息时出错，具体请参见日志";
                }
                return ksAnswer;
            }
            else if (eKey == AccessQueryEnum.SourceField)
            {
                try
                {
                    string sReturn = apu.GetQueryFieldInfo(QueryName, ColumnName, eKey);
                    ksAnswer.KsAnswerTxt = sReturn;
                    if (string.IsNullOrEmpty(sReturn))
                    {
                        ksAnswer.KsAnswerDescription = "未找到'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceField信息";
                    }
                }
                catch (Exception)
                {
                    ksAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceField信息时出错，具体请参见日志";
                }
                return ksAnswer;
            }
            else if (eKey == AccessQueryEnum.FieldFormat)
            {
                try
                {
                    string sReturn = apu.GetQueryFieldInfo(QueryName, ColumnName, eKey);
                    ksAnswer.KsAnswerTxt = sReturn;
                    if (string.IsNullOrEmpty(sReturn))
                    {
                        ksAnswer.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的格式";
                    }
                }
                catch (Exception)
                {
                    ksAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的Format信息时出错，具体请参见日志";
                }
                return ksAnswer;

            }
            else if (eKey == AccessQueryEnum.FieldNumber)
            {
                // FieldNumber ignores ColumnName and passes an empty column name. There is no
                // try/catch here, so an exception from the parser reaches the caller.
                string sReturn = apu.GetQueryFieldInfo(QueryName, "", eKey);
                ksAnswer.KsAnswerTxt = sReturn;
                return ksAnswer;

            }
            else if (eKey == AccessQueryEnum.DecimalPlaces)
            {
                try
                {
                    string sReturn = apu.GetQueryFieldInfo(QueryName, ColumnName, eKey);
                    ksAnswer.KsAnswerTxt = sReturn;
                    if (string.IsNullOrEmpty(sReturn))
                    {
                        ksAnswer.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的小数位数";
                    }
                }
                catch (Exception)
                {
                    ksAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的DecimalPlaces信息时出错，具体请参见日志";
                }
                return ksAnswer;

            }
            else if (eKey == AccessQueryEnum.Expression)
            {
                try
                {
                    string sReturn = apu.GetQueryFieldInfo(QueryName, ColumnName, eKey);
                    ksAnswer.KsAnswerTxt = sReturn;
                    if (string.IsNullOrEmpty(sReturn))
                    {
                        ksAnswer.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的表达式";
                    }
                }
                catch (Exception)
                {
                    ksAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的Expression信息时出错，具体请参见日志";
                }
                return ksAnswer;

            }
            else if (eKey == AccessQueryEnum.SQLString)
            {
                // In this branch ColumnName selects a parsing mode rather than naming a column,
                // and the comparison is case-sensitive.
                if (ColumnName.Equals("Insert_Into"))
                {
                    try
                    {
                        KsAnswerOfStringList ksAnswerList = new KsAnswerOfStringList();
                        // All spaces are removed first, then CRLF becomes a space, so "INSERT INTO
                        // T (a, b)" turns into "INSERTINTOT(a,b)". The table is then found
                        // case-insensitively as its name followed immediately by "(".
                        string sResult = apu.GetQuerySQLString(QueryName).Replace(" ", "").Replace("\r\n", " ");
                        string sInsertName = PropKeyDesc;
                        int iPos = sResult.ToUpper().IndexOf(sInsertName.ToUpper() + "(");
                        // Throwing here routes a missing table name into the catch, which sets
                        // ErrInfo. The method then returns the plain answer at the end.
                        if (iPos < 0)
                        {
                            throw new InvalidOperationException();
                        }
                        // Example: with PropKeyDesc "T" and text "INSERTINTOT(a,b)...", iPos is 10
                        // and iStart is 12. The ")" is 3 characters further, so the list is "a,b",
                        // which becomes ["a","b"].
                        int iStart = iPos + sInsertName.Length + 1;
                        // iEnd is measured from iStart, so it serves directly as the substring
                        // length. If there is no ")", it is -1, Substring throws, and the catch
                        // handles it.
                        int iEnd = sResult.Substring(iStart).IndexOf(")");
                        ksAnswerList.LstResult = sResult.Substring(iStart, iEnd).Split(',').ToList();
                        return ksAnswerList;
                    }
                    catch
                    {
                        ksAnswer.ErrInfo = "未找到表" + PropKeyDesc + "的插入字段列表";
                    }
                }
                else if (ColumnName.Equals("Insert_FromMore"))
                {
                    try
                    {
                        KsAnswerOfStringList ksAnswerList = new KsAnswerOfStringList();
                        // CRLF and spaces are both removed, so the select list becomes contiguous.
                        // The +6 skips the word "SELECT". For example,
                        // "INSERTINTOT(a,b)SELECTx,yFROMS" gives iStart 22 and iEnd 25, so the
                        // result is ["x","y"].
                        string sResult = apu.GetQuerySQLString(QueryName).Replace("\r\n", "").Replace(" ", "");
                        string sInsertName = PropKeyDesc;
                        int iStart = sResult.ToUpper().IndexOf("SELECT") + 6;
                        int iEnd = sResult.ToUpper().IndexOf("FROM");
                        ksAnswerList.LstResult = sResult.Substring(iStart, iEnd - iStart).Split(',').ToList();
                        return ksAnswerList;
                    }
                    catch
                    {
                        ksAnswer.ErrInfo = "未找到表" + PropKeyDesc + "的插入来源字段";
                    }
                }
                else if (ColumnName.Equals("Insert_From"))
                {
                    try
                    {
                        KsAnswerOfStringList ksAnswerList = new KsAnswerOfStringList();
                        // Only CRLF is replaced here, so spacing stays in the select-list text
                        // that is stored verbatim as the description.
                        string sResult = apu.GetQuerySQLString(QueryName).Replace("\r\n", " ");
                        string sInsertName = PropKeyDesc;
                        int iStart = sResult.ToUpper().IndexOf("SELECT") + 6;
                        int iEnd = sResult.ToUpper().IndexOf("FROM");
                        sResult = sResult.Substring(iStart, iEnd - iStart);
                        // The expected fields from PropKeyDesc are split on "@@", and empty pieces are dropped.
                        string[] arrayFrom = sInsertName.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                        // The answer starts as "true" and flips to "false" at the first expected
                        // field not found. The check is a case-insensitive substring test, not an
                        // exact field match. For example, PropKeyDesc "a@@b" against " a, c "
                        // yields "false" because "b" is absent.
                        ksAnswer.KsAnswerTxt = "true";
                        ksAnswer.KsAnswerDescription = sResult;
                        for (int i = 0; i < arrayFrom.Count(); i++)
                        {
                            if (sResult.ToUpper().Contains(arrayFrom[i].ToUpper()))
                            {
                            }
                            else
                            {
                                ksAnswer.KsAnswerTxt = "false";
                                break;
                            }
                        }
                        return ksAnswer;
                    }
                    catch
                    {
                        ksAnswer.ErrInfo = "未找到表" + PropKeyDesc + "的插入来源字段";
                    }
                }
                else
                {
                    // Any other ColumnName returns the whole SQL text with CRLF turned into
                    // spaces. There is no try/catch, so parser exceptions propagate.
                    ksAnswer.KsAnswerTxt = apu.GetQuerySQLString(QueryName).Replace("\r\n", " ");
                    return ksAnswer;
                }

            }
            else if (eKey == AccessQueryEnum.ExecuteQuery)
            {
                // "0" is set only after the query runs without throwing; an exception from
                // ExecuteQuery reaches the caller.
                apu.ExecuteQuery(QueryName);
                ksAnswer.KsAnswerTxt = "0";
                ksAnswer.KsAnswerDescription = "执行查询'" + QueryName + "'";
            }
            // Reached by the ExecuteQuery branch, by SQL-string modes whose catch set ErrInfo, and
            // by any key value not matched above.
            return ksAnswer;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the logger exists by the time
        /// GetKsAnswer writes its fatal message.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfQuery");

        public override string GetFindParseParamToString()
        {
            // Builds a one-line description of the lookup parameters from PropKey, QueryName and
            // ColumnName.
            return "属性键:'" + PropKey + "';查询:'" + QueryName + "';列:'" + ColumnName + "'";
        }
    }
}
