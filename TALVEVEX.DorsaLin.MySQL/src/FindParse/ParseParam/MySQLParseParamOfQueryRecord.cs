/*
 * Produces a query-record answer by running SQL against the candidate's MySQL database and
 * returning the ResultColumnsName columns as text through MySQLParserUtils. PropKey selects the
 * SQL source: either SQLString from the scoring XML or the contents of the candidate's saved SQL
 * file. The incoming string is split on '|': the first field is the folder holding the SQL file,
 * and the second is used as the connection string.
 */
using System;
using System.Text;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MySQL.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MySQL.MySQLCommon;

namespace TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam
{
    public class MySQLParseParamOfQueryRecord : MySQLParseParamOfBase
    {
        /// <summary>
        /// 要执行的SQL语句
        /// </summary>
        public string SQLString { get; set; }
        /// <summary>
        /// sql文件名。
        /// 当这里使用文件名（并非路径，只是文件名）是为了保持XML文件与路径的无关性,这样可保持相对应用程序路径的相对性，
        /// 而省去了对绝对路径的依赖
        /// </summary>
        public string SQLFileName { set; get; }
        /// <summary>
        /// 返回结果的列，用'^'作为列的分割符
        /// </summary>
        public string ResultColumnsName { get; set; }


        private ILogger log = LoggerClient.GetLogger("MySQLParseParamOfQueryRecord");

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //传递过来的参数：题目资源路径 + '|' + 数据库连接字符串,分隔符:MySQLConst.FilePathAndConnStrSplitChar
            string[] strArrSplit;
            // A null or non-string argument returns null instead of an answer with ErrInfo.
            if (obj == null || !(obj as string != null))
            {
                log.Fatal("XML文件的FileName为空，程序返回。");
                return null;
            }
            // Without a '|', reading the second field throws IndexOutOfRangeException, which
            // nothing here catches.
            strArrSplit = obj.ToString().Split(MySQLConst.FilePathAndConnStrSplitChar);

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string questResourcePath = strArrSplit[0];
            string connectionStr = strArrSplit[1];

            MySQLQueryRecordEnum msEnum = MySQLQueryRecordEnum.NotSupport;
            try
            {
                // The parse ignores case; a null or unknown key throws and is mapped to
                // NotSupport.
                msEnum = (MySQLQueryRecordEnum)Enum.Parse(typeof(MySQLQueryRecordEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                msEnum = MySQLQueryRecordEnum.NotSupport;
            }
            if (msEnum == MySQLQueryRecordEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            // One helper holding the connection string serves both branches and is created before
            // either query runs.
            MySQLParserUtils mpu = new MySQLParserUtils(connectionStr);
            if (msEnum == MySQLQueryRecordEnum.QueryRecordBySqlStr)
            {
                try
                {
                    // In this branch the full exception text goes only to the log, while ErrInfo
                    // gets a fixed message.
                    ksAnswer.KsAnswerTxt = mpu.GetColumnsData(SQLString, ResultColumnsName);
                }
                catch (Exception ex)
                {
                    log.Debug("执行Sql语句'" + SQLString + "'时出错：" + ex.Message);
                    ksAnswer.ErrInfo = "执行Sql出错，详细信息请查看日志";
                }
                return ksAnswer;
            }
            else if (msEnum == MySQLQueryRecordEnum.QueryRecordBySqlFile)
            {
                #region try
                try
                {
                    string srcFilePath = Path.Combine(questResourcePath, this.SQLFileName);
                    //如果该文件不存在，尝试再追加一次扩展名
                    if (!File.Exists(srcFilePath))
                    {
                        // If the named file is missing, its own extension is appended once more,
                        // so "answer.sql" falls back to "answer.sql.sql". A name without an
                        // extension gets an empty suffix, so the same path is checked twice.
                        string srcFileAnotherExtension = srcFilePath + Path.GetExtension(srcFilePath);
                        if (!File.Exists(srcFileAnotherExtension))
                        {
                            ksAnswer.ErrInfo = "找不到文件:" + srcFilePath + "或" + srcFileAnotherExtension;
                            return ksAnswer;
                        }
                        srcFilePath = srcFileAnotherExtension;
                    }
                    string exeSql = File.ReadAllText(srcFilePath, Encoding.Default);
                    // A file that is empty or holds only whitespace is reported rather than sent
                    // to the server.
                    if (string.IsNullOrWhiteSpace(exeSql))
                    {
                        ksAnswer.ErrInfo = srcFilePath + "里没有内容";
                        return ksAnswer;
                    }
                    // This is a case-insensitive substring search over the whole text. Any
                    // occurrence, even inside a longer identifier or a comment, rejects the file
                    // before it reaches the database.
                    if (exeSql.IndexOf("delete", StringComparison.OrdinalIgnoreCase) > -1 ||
                        exeSql.IndexOf("update", StringComparison.OrdinalIgnoreCase) > -1 ||
                        exeSql.IndexOf("drop", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        ksAnswer.ErrInfo = "sql语句中含有delete update drop 等关键字，原句为:" + exeSql;
                        return ksAnswer;
                    }
                    // The candidate's SQL text is executed as read, and ResultColumnsName chooses
                    // the columns returned.
                    ksAnswer.KsAnswerTxt = mpu.GetColumnsData(exeSql, ResultColumnsName);                    
                }
                #endregion
                #region catch
                catch (Exception ex)
                {
                    // Unlike the SQLString branch, this one places the raw exception message in
                    // ErrInfo.
                    log.Debug("msEnum == MySQLQueryRecordEnum.QueryRecordBySqlFile" + ex.Message);
                    ksAnswer.ErrInfo = ex.Message;
                    return ksAnswer;
                }
                #endregion

                return ksAnswer;
            }
            // Reached only by a parsed key other than the two handled above; the answer then has
            // neither text nor error set.
            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';SQL语句:'" + SQLString + "';SQL文件名:'" + SQLFileName + "';结果列:'" + ResultColumnsName + "'";
        }
    }
}
