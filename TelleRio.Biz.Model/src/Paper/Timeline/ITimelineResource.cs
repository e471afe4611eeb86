/*
 * A resource placed on a timeline, with its identity, resource family, its own delay and duration,
 * and whether it is played or captured.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Timeline
{
    using Resource;
    using TelleRio.Infrastructure.DataType;

    public interface ITimelineResource
    {
        String GetTimelineResourceSID();
        String GetTimelineResourceName();
        ResourceFamily GetTimelineResourceFamily();

        TimeValue GetTimelineResourceDelay();
        TimeValue GetTimelineResourceDuration();
        TimelineResourceActionMode GetTimelineResourceActionMode();
    }

    public enum TimelineResourceActionMode
    {
        Play = 1,
        Capture = 2
    }
}
