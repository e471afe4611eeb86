/*
 * Raised when the time already used is below the minimum time limit. It keeps both TimeValues and
 * builds its message from them. GetParameters flattens the two values into a string dictionary of
 * standard-unit numbers, and SetParameters reads the same dictionary back, so the two key
 * constants bind both directions together.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Exception
{
    /// <summary>
    /// TR已用时间小于最小时间限制异常
    /// </summary>
    public class TRDurationLessThanMinLimitException : TRExceptionBase
    {
        /// <summary>
        /// These keys are shared by GetParameters and SetParameters; renaming one changes the key
        /// that stored parameters must carry to be read back.
        /// </summary>
        private const string PARAM_NAME_DURATION = "_duration";
        private const string PARAM_NAME_MIN_DURATION_LIMIT = "_min_duration_limit";
        private TimeValue _duration;
        private TimeValue _minDurationLimit;
        public TRDurationLessThanMinLimitException()
        {
        }
        public TRDurationLessThanMinLimitException(TimeValue duration, TimeValue minDurationLimit)
            :this()
        {
            this.Duration = duration;
            this.MinDurationLimit = minDurationLimit;
        }

        public TimeValue Duration { get => _duration; protected set => _duration = value; }
        public TimeValue MinDurationLimit { get => _minDurationLimit; protected set => _minDurationLimit = value; }
        public override string Message{
            get{
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("已用时间小于最小时间限制!");
                sb.AppendLine();
                // Duration and MinDurationLimit must be non-null here, or building the message
                // throws.
                sb.AppendFormat("已使用时间:{0}", Duration.ToString());
                sb.AppendFormat("最小时间限制:{0}",MinDurationLimit.ToString());
                return sb.ToString();
            }
        }

        public override Dictionary<string, string> GetParameters()
        {
            // Each TimeValue is reduced to its ToStandard() number and turned into text with
            // Convert.ToString. SetParameters turns it back with Convert.ToSingle, and both use
            // the current culture, so a round trip expects the same culture on both sides.
            return new Dictionary<string, string>
            {
                { PARAM_NAME_DURATION, Convert.ToString(this.Duration.ToStandard()) },
                {PARAM_NAME_MIN_DURATION_LIMIT, Convert.ToString(this.MinDurationLimit.ToStandard()) }
            };
        }
        public override void SetParameters(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            // Both keys are required; without the asserts in a release build, a missing key throws
            // KeyNotFoundException from the dictionary indexer.
            System.Diagnostics.Debug.Assert(parameters != null);
            System.Diagnostics.Debug.Assert(parameters.ContainsKey(PARAM_NAME_DURATION));
            System.Diagnostics.Debug.Assert(parameters.ContainsKey(PARAM_NAME_MIN_DURATION_LIMIT));

            // Parses each stored number as a float and rebuilds the TimeValue with FromStandard,
            // reversing GetParameters.
            this.Duration = TimeValue.FromStandard(Convert.ToSingle(parameters[PARAM_NAME_DURATION]));
            this.MinDurationLimit = TimeValue.FromStandard(Convert.ToSingle(parameters[PARAM_NAME_MIN_DURATION_LIMIT]));
        }
    }
}
