/*
 * One scheduled execution on a timeline: a resource with its start delay and duration, plus the
 * Timeline that GetTimeline returns.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Timeline
{
    public interface ITimelineExecute
    {
        String GetSID();
        String GetName();

        ITimelineResource GetExecuteResource();
        TimeValue GetExecuteDelay();
        TimeValue GetExecuteDuration();

        Timeline GetTimeline();
    }
}
