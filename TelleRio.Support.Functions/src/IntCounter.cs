/*
 * A counter that starts at, and can return to, a chosen reset value. CounterBase fixes the
 * operations that callers reach through ICounter. IntCounter keeps its count as an int and returns
 * it either boxed or typed.
 */
#region Using Directives

using System;

#endregion

namespace TelleRio.Support.Functions
{
    public abstract class CounterBase : ICounter
    {
        public abstract void Increase();
        public abstract void Decrease();
        public abstract void Reset();
        public abstract bool IsResetValue();
        public abstract object GetValue();
    }

    public class IntCounter : CounterBase
    {
        public const int COUNTER_VALUE_ZERO = 0;
        public static IntCounter Zero()
        {
            return new IntCounter(COUNTER_VALUE_ZERO);
        }

        int value;
        int resetValue;
        /// <summary>
        /// Value starts equal to resetValue, so IsResetValue is true right after construction.
        /// </summary>
        public IntCounter(int resetValue)
        {
            this.resetValue = resetValue;
            this.value = this.resetValue;
        }

        public override void Increase()
        {
            value++;
        }

        /// <summary>
        /// Does nothing when value equals resetValue. For example, with reset 0 and two Increase
        /// calls, successive Decrease calls give 1, 0, then 0 again.
        /// </summary>
        public override void Decrease()
        {
            if(!IsResetValue())
            {
                value--;
            }
        }

        public override void Reset()
        {
            value = resetValue;
        }

        public override bool IsResetValue()
        {
            // Object.Equals boxes both ints, which gives the same result as value == resetValue.
            return Object.Equals(value, resetValue);
        }

        /// <summary>
        /// Returns the current count boxed; later changes to the counter do not affect the returned
        /// object.
        /// </summary>
        public override object GetValue()
        {
            return value;
        }

        public int GetIntValue()
        {
            return value;
        }
    }
}
