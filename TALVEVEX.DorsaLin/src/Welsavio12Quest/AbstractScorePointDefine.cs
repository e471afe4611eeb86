/*
 * Defines a base for score-point definitions. It holds a scoring rule and a details text, which
 * subclasses set while scoring. Each subclass must supply GetScore, and GetScoreDetails returns
 * the stored text unless a subclass overrides it.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Welsavio12Quest
{
    /// <summary>
    /// 评分点定义基类：持有评分规则及评分详情
    /// </summary>
    public abstract class AbstractScorePointDefine : IScorePointDefine
    {
        public IScoringRule ScoringRule { get; set; }

        protected string ScoringDetails { get; set; }

        public abstract double GetScore(object obj, string scoringResourcePath);

        public virtual string GetScoreDetails()
        {
            return ScoringDetails;
        }

        public IScoringRule GetScoringRule()
        {
            return ScoringRule;
        }
    }
}
