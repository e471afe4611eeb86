/*
 * Contract for a score point: it exposes its rule, computes a score from answer data and a
 * resource path, and reports the details.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Welsavio12Quest
{
    public interface IScorePointDefine
    {
        IScoringRule GetScoringRule();

        double GetScore(object obj,string scoringResourcePath);

        string GetScoreDetails();
    }
}
