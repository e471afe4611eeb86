/*
 * Common base for the parameter objects that the scoring rules produce. It holds the four
 * attributes that every rule reads from XML. Subclasses turn a candidate path into an IKsAnswer
 * and can describe their search parameters as a string.
 */
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    /// <summary>
    /// Concrete subclasses are filled by the ParseScoringRule parsers through object initializers,
    /// so every property is set before GetKsAnswer is called.
    /// </summary>
    public abstract class OperAndNetParseParamOfBase : IFindParseParam
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropKey { get; set; }

        /// <summary>
        /// 获取属性说明
        /// </summary>
        public string PropKeyDesc { get; set; }

        /// <summary>
        /// 参数名称列表，由#####分隔
        /// </summary>
        public string PropKeyParam { get; set; }


        /// <summary>
        /// 返回值类型
        /// </summary>
        public string ReturnDataType { get; set; }

        /// <summary>
        /// 获取标准参数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public abstract IKsAnswer GetKsAnswer(object obj, string scoringResourcePath);


        /// <summary>
        /// 获取查找参数字符串
        /// </summary>
        /// <returns></returns>
        public abstract string GetFindParseParamToString();
        private readonly ILogger log =LoggerClient.GetLogger("OperAndNetParseParamOfBase");
    }
}
