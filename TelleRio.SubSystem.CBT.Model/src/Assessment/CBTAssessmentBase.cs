/*
 * Declares the exam assessment base, which adds access to its papers, and the rule for whether a
 * moment falls inside an effective time range.
 */
using System;

using TelleRio.Biz.Model.Assessment;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Paper;

namespace TelleRio.SubSystem.CBT.Model.Assessment
{
    /// <summary>
    /// 考试测评基类。
    /// </summary>
    public abstract class CBTAssessmentBase : AssessmentBase
    {
        /// <summary>
        /// 获取考试试卷集合。
        /// </summary>
        public abstract ICBTPaperCollection GetCBTPapers();
    }

    /// <summary>
    /// 考试有效时间。
    /// </summary>
    public static class CBTEffectiveTime
    {
        /// <summary>
        /// 时间是否处于有效时间段内（含两端）；空的开始或结束时间表示该端不限。
        /// </summary>
        public static bool IsEffectived(DateTimeRange effectiveTimeRange, DateTime value)
        {
            // Both ends are inclusive, and an empty end means no limit on that side. For the range
            // 09:00 to 11:00, both 09:00 and 11:00 pass and 11:01 fails. With an empty End, any
            // time from 09:00 on passes.
            return (DateTimeValue.IsEmpty(effectiveTimeRange.Begin) || value >= effectiveTimeRange.Begin)
                && (DateTimeValue.IsEmpty(effectiveTimeRange.End) || value <= effectiveTimeRange.End);
        }
    }
}
