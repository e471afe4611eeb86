/*
 * Contract a leaf rule uses to obtain its answer. GetKsAnswer turns the raw answer object and the
 * scoring resource path into an IKsAnswer, which IsMatchRule then tests.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.DorsaLinRule
{
    public interface IFindParseParam
    {
        /// <summary>
        /// 考虑到有些考试数据都抽象成'object',较难处理，但工具类可专门处理
        /// 设计者可以使用非entity类型如：string代替，再配置引用的dll可注入KsAnswer
        /// 但有些考试保存的数据文件是二进制的，最好抽象成object对象如：MemoryStream,
        /// 不配置引用的dll的话不能使用其它类型的对象注入KsAnswer
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        IKsAnswer GetKsAnswer(object obj,string scoringResourcePath);
        string GetFindParseParamToString();
    }
}
