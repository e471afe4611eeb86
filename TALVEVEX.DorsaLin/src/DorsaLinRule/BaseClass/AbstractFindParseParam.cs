/*
 * Base class for find parameters. It carries a property key and three free-form defines, and by
 * default it reports that reading is unsupported and describes itself by type and key.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;

namespace TALVEVEX.DorsaLin.DorsaLinRule.BaseClass
{
    /// <summary>
    /// 按属性键(OpvbKey)查找考生作答的查找参数基类
    /// </summary>
    public abstract class AbstractFindParseParam : IFindParseParam
    {
        public OfficePropValueBase OpvbKey { get; set; }

        public string Define1 { get; set; }

        public string Define2 { get; set; }

        public string Define3 { get; set; }

        public virtual IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            return new KsAnswerOfString { ErrInfo = GetType().Name + "不支持读取考生作答" };
        }

        public virtual string GetFindParseParamToString()
        {
            // Gives "TypeName:PropKey(PropValDesc)" when a key is set, and only the type name
            // otherwise.
            return OpvbKey == null ? GetType().Name : GetType().Name + ":" + OpvbKey.PropKey + "(" + OpvbKey.PropValDesc + ")";
        }
    }
}
