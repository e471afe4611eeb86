/*
 * Wraps a TimelineCollection created at construction; EnumTimelines yields that same collection
 * typed as IEnumerable<Timeline>.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Timeline
{
    /// <summary>
    /// 试卷时间轴：一份试卷的全部考试时间轴。
    /// </summary>
    public class PaperTimeline
    {
        public PaperTimeline()
        {
            this.Timelines = new TimelineCollection();
        }

        public TimelineCollection Timelines { get; protected set; }

        public IEnumerable<Timeline> EnumTimelines()
        {
            return this.Timelines;
        }
    }
}
