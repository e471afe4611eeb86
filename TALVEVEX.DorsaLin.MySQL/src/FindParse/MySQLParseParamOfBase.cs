/*
 * Common base for the query-record and blank-filling scoring parameters: it holds the property key
 * that chooses how an answer is found, and leaves answer extraction and the log summary text to
 * subclasses.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
namespace TALVEVEX.DorsaLin.MySQL.FindParse
{
    public abstract class MySQLParseParamOfBase : IFindParseParam
    {
        /// <summary>
        /// 属性键
        /// </summary>
        public string PropKey { get; set; }
        /// <summary>
        /// 属性键说明
        /// </summary>
        public string PropKeyDesc { get; set; }

        private ILogger log = LoggerClient.GetLogger("MySQLParseParamOfBase");
        public abstract IKsAnswer GetKsAnswer(object obj,string scoringResourcePath);
        public abstract string GetFindParseParamToString();
    }
}
