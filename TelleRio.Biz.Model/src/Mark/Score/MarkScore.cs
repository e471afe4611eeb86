/*
 * Wraps a float score that is set only at construction. Factory helpers create a zero score and
 * scale a coefficient into a score.
 */
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Result;

namespace TelleRio.Biz.Model.Mark.Score
{
    /// <summary>
    /// 分数
    /// </summary>
    public class MarkScore
    {
        public static MarkScore Zero()
        {
            return Make(SCORE_ZERO);
        }

        public const float SCORE_ZERO = 0;

        public static MarkScore Make(float value)
        {
            return new MarkScore(value);
        }
        /// <summary>
        /// 按比例折算分数
        /// </summary>
        /// <param name="coefficient">转换系数</param>
        /// <param name="maxCoefficient">最大转换系数</param>
        /// <param name="maxScore">最大分数</param>
        /// <returns></returns>
        public static MarkScore ConvertToScore(MarkCoefficient coefficient, MarkCoefficient maxCoefficient, MarkScore maxScore)
        {
            // The score scales linearly: a coefficient of 3 against a maximum of 4, with a maximum
            // score of 20, gives 3 * 20 / 4 = 15. A maximum coefficient of 0 is float division by
            // zero, which gives infinity or NaN rather than an exception.
            return Make(coefficient.Value * maxScore.Value / maxCoefficient.Value);
        }
        public float Value { get; private set; }
        public MarkScore(float value) {
            Value = value;
        }
    }
}
