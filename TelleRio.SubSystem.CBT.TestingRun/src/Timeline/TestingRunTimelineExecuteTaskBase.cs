using System.Diagnostics;
using System.Text;
using System.Timers;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.TimeSchedule;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Timers;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    /// <summary>
    /// Provide a base class for testing run timeline execute task.
    /// </summary>
    public abstract class TestingRunTimelineExecuteTaskBase : SyncTimer
    {
        #region TestingRunTimelineExecuteTaskBase Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TestingRunTimelineExecuteTaskBase"/> class.
        /// Create a base instance.
        /// </summary>
        /// <param name="timelineExecute">The timeline execute.</param>
        public TestingRunTimelineExecuteTaskBase(TimelineExecuteBase timelineExecute)
        {
            // The task expects timelineExecute to be non-null. GetSID, OnExecuteTick and PrintLog
            // all dereference it without checking.
            this.timelineExecute = timelineExecute;
        }

        #endregion


        /// <summary>
        /// Provide a base timeline execute object for executing.
        /// </summary>
        protected TimelineExecuteBase timelineExecute;

        /// <summary>
        /// Handles the timeline execute's tick.
        /// </summary>
        /// <param name="timelineDuration">Duration of the timeline.</param>
        public virtual void OnExecuteTick(TimeValue timelineDuration)
        {
            this.PrintLog(
                "OnExecuteTick",
                timelineDuration,
                this.GetType().Name,
                "任务时间触发",
                this.GetSID(),
                this.timelineExecute);

            TimeValue executeDuration = this.timelineExecute.GetExecuteDuration();
            TimeValue executeDelay = this.timelineExecute.GetExecuteDelay();

            // The task stops once the elapsed timeline time, minus the start delay, reaches the
            // execute duration. With a delay of 10 and a duration of 60, it stops when
            // timelineDuration reaches 70.
            if (timelineDuration - executeDelay >= executeDuration)
            {
                this.Stop();
            }
        }


        /// <summary>
        /// Gets the base timeline execute's SID.
        /// 获取时间线执行对象的SID。
        /// </summary>
        /// <returns></returns>
        public string GetSID()
        {
            return this.timelineExecute.GetSID();
        }

        /// <summary>
        /// 打印任务时间线执行的日志。
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="timelineDuration"></param>
        /// <param name="taskType"></param>
        /// <param name="taskAction"></param>
        /// <param name="taskSID"></param>
        /// <param name="timelineExecute"></param>
        protected void PrintLog(
            string functionName,
            TimeValue timelineDuration,
            string taskType,
            string taskAction,
            string taskSID,
            TimelineExecuteBase timelineExecute)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Function:{0}  ", functionName);
            sb.AppendFormat("TimelineDuration:{0}  ", timelineDuration);
            sb.AppendFormat("TaskType:{0}  ", taskType);
            sb.AppendFormat("TaskAction:{0}  ", taskAction);
            sb.AppendFormat("TaskSID:{0}  ", taskSID);
            sb.AppendFormat("ExecuteSID:{0}  ", timelineExecute.GetSID());
            sb.AppendFormat("ExecuteName:{0}  ", timelineExecute.GetName());
            sb.AppendFormat("ExecuteBegin:{0}  ", timelineExecute.GetBegin());
            sb.AppendFormat("ExecuteEnd:{0}  ", timelineExecute.GetEnd());

            // GetExecuteResource is called again for each field. A null resource or family throws
            // here, so even logging needs a fully populated execute object.
            sb.AppendFormat("ResourceSID:{0}  ", timelineExecute.GetExecuteResource().GetTimelineResourceSID());
            sb.AppendFormat("ResourceName:{0}  ", timelineExecute.GetExecuteResource().GetTimelineResourceName());
            sb.AppendFormat("ResourceDelay:{0}  ", timelineExecute.GetExecuteResource().GetTimelineResourceDelay());
            sb.AppendFormat("ResourceDuration:{0}  ", timelineExecute.GetExecuteResource().GetTimelineResourceDuration());
            sb.AppendFormat("ResourceFamily:{0}", timelineExecute.GetExecuteResource().GetTimelineResourceFamily().Name);

            // Debug.WriteLine is compiled out of Release builds, but the string is still built.
            Debug.WriteLine(sb.ToString());
        }
    }
}
