/*
 * Wraps a single float score coefficient that cannot change after construction, since Value has a
 * private setter.
 */
namespace TelleRio.Biz.Model.Mark.Coefficient
{
    /// <summary>
    /// 得分系数
    /// </summary>
    public class MarkCoefficient
    {
        public static MarkCoefficient Zero
        {
            // Each read builds a new instance, so two reads of Zero are distinct objects that both
            // hold 0.
            get { return Make(0); }
        }

        public static MarkCoefficient Make(float value)
        {
            return new MarkCoefficient(value);
        }

        public MarkCoefficient(float value)
        {
            Value = value;
        }

        public float Value { get; private set; }
    }
}
