/*
 * Common shape of an Access lookup parameter: the XML rule parsers fill the property key, its
 * description, its lookup parameter and the return type from attributes. Each subclass decides how
 * to turn the target object and the scoring resource path into an answer, and how to describe
 * itself.
 */
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.Access.FindParse
{
    public abstract class AccessParseParamOfBase : IFindParseParam
    {
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfBase");

        /// <summary>
        /// 查找属性，
        /// TableSchema:
        /// TableName:
        /// 
        /// </summary>
        public string PropKey { get; set; }

        /// <summary>
        ///  属性描述
        /// </summary>
        public string PropKeyDesc { get; set; }

        /// <summary>
        /// 在对象中查找属性的参数
        /// </summary>
        public string PropKeyParam { get; set; }

        /// <summary>
        /// 返回的值类型
        /// </summary>
        public string ReturnDataType { get; set; }

        /// <summary>
        /// 根据要查询的属性，返回参考答案
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public abstract IKsAnswer GetKsAnswer(object obj, string scoringResourcePath);

        /// <summary>
        /// Each subclass builds a one-line text from its key and its own fields.
        /// </summary>
        public abstract string GetFindParseParamToString();
    }
}
