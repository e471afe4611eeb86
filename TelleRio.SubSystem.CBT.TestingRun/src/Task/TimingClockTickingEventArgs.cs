using System;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Task
{
    /// <summary>
    /// Provides a template class for TimingClock.Tick's event data.
    /// </summary>
    public class TimingClockTickingEventArgs : EventArgs
    {
        /// <summary>
        /// 计时钟表计时起始时间。
        /// </summary>
        private DateTime timingBeginTime;

        /// <summary>
        /// 试题区最大限时时长。
        /// </summary>
        private TimeValue timingMaxDuration;

        /// <summary>
        /// 试题区已计时时长。
        /// </summary>
        private TimeValue timingDuration;

        /// <summary>
        /// 试题区计时剩余时长。
        /// </summary>
        private TimeValue timingRemain;

        /// <summary>
        /// 计时钟表的时间步长。
        /// </summary>
        private TimeValue timingInterval;

        /// <summary>
        /// 初始化 <see cref="TimingClockTickingEventArgs"/> 类的新实例。
        /// 使用带参数的构造器。
        /// </summary>
        /// <param name="timingBeginTime">The timing begin time.</param>
        /// <param name="timingMaxDuration">The timing max duration.</param>
        /// <param name="timingDuration">The timing duration.</param>
        /// <param name="timingRemain">The timing remain.</param>
        /// <param name="timingInterval">The timing interval.</param>
        public TimingClockTickingEventArgs(
            DateTime timingBeginTime,
            TimeValue timingMaxDuration,
            TimeValue timingDuration,
            TimeValue timingRemain,
            TimeValue timingInterval)
        {
            // This only holds the references it is given. The durations are whatever values the
            // clock had when the tick began.
            this.TimingBeginTime = timingBeginTime;
            this.TimingMaxDuration = timingMaxDuration;
            this.TimingDuration = timingDuration;
            this.TimingRemain = timingRemain;
            this.TimingInterval = timingInterval;
        }

        #region TimingClockTickingEventArgs Public Properties

        /// <summary>
        /// 获取或者置入交互界面的计时起始时间。
        /// </summary>
        /// <value>The timing begin time.</value>
        public DateTime TimingBeginTime
        {
            get { return this.timingBeginTime; }
            set { this.timingBeginTime = value; }
        }

        /// <summary>
        /// 获取或者置入交互界面的最大限时时长。
        /// </summary>
        /// <value>The timing max duration.</value>
        public TimeValue TimingMaxDuration
        {
            get { return this.timingMaxDuration; }
            set { this.timingMaxDuration = value; }
        }

        /// <summary>
        /// 获取或者置入交互界面的已累计时长。
        /// </summary>
        /// <value>The timing duration.</value>
        public TimeValue TimingDuration
        {
            get { return this.timingDuration; }
            set { this.timingDuration = value; }
        }

        /// <summary>
        /// 获取或者置入交互界面的时统剩余时长。
        /// </summary>
        /// <value>The timing remain.</value>
        public TimeValue TimingRemain
        {
            get { return this.timingRemain; }
            set { this.timingRemain = value; }
        }

        /// <summary>
        /// 获取交互界面的时钟计数标准周期。
        /// </summary>
        /// <value>The timing interval.</value>
        public TimeValue TimingInterval
        {
            get { return this.timingInterval; }
            // The setter is protected, so only the constructor or a subclass can change the
            // interval. The other values can be reassigned by any handler.
            protected set { this.timingInterval = value; }
        }

        #endregion
    }
}
