/*
 * Drives a one-second clock on top of SyncTimer, which stops the timer on each Elapsed, raises
 * Tick, and restarts unless a handler sets Cancel. The constructor subscribes OnTimingClockTick to
 * Tick, which advances TimingDuration and republishes the clock state through TimingClockTicking.
 * With no limit the clock only counts up. With a limit it counts toward TimingMaxDuration and,
 * once nothing remains, raises TimingClockFinishing and cancels further ticks. Callers start it
 * through the inherited Start method.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.Timers;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Task
{
    /// <summary>
    /// 通用计时钟表，采用固定标准计时单位（1000毫秒)，既可以支持对按照自动更新拓扑的时序进行时统功能，也可以支持按照固定限时拓朴的时序进行时统功能。
    /// 由于应用了构造器动态计算初始计时时长值的技术，任何其他类型的限时拓扑，均可以用固定限时拓扑的时序进行限时控制
    /// 只用于时统，不涉及时统之后的动作。
    /// </summary>
    public class TimingClock : SyncTimer
    {
        #region TimingClock Constructors

        /// <summary>
        /// 初始化 <see cref="TimingClock"/> 类的实例
        /// 创建一个基本实例。
        /// </summary>
        /// <param name="timingBeginTime">计时起始时间属性的值。</param>
        /// <param name="timingMaxDuration">计时至时限时时长属性的值。</param>
        /// <param name="timingDuration">计时至时已时累计时长属性的值。</param>
        /// <param name="timingRemain">计时至时剩余时长属性的值。</param>
        public TimingClock(
            DateTime timingBeginTime,
            TimeValue timingMaxDuration,
            TimeValue timingDuration,
            TimeValue timingRemain)
        {
            this.TimingBeginTime = timingBeginTime;
            this.TimingMaxDuration = timingMaxDuration;
            this.TimingDuration = timingDuration;

            // 置标准时间单位为1000毫秒。即1秒。
            this.TimingInterval = 1000;

            // 登记监听计时tick事件的处理器。
            this.Tick += OnTimingClockTick;
        }

        #endregion

        /// <summary>
        /// 获取当前时点。
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                // Reads the system local clock on every access; the value does not come from the
                // tick count or from TimingBeginTime.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 获取计时钟的滴答周期。
        /// </summary>
        public int TimingInterval
        {
            get
            {
                // Interval is a double on System.Timers.Timer; Convert.ToInt32 rounds it to the
                // nearest whole millisecond.
                return Convert.ToInt32(base.Interval);
            }
            protected set
            {
                base.Interval = value;
            }
        }

        #region TimingClock Public Properties

        /// <summary>
        /// 获取或者设置计时钟的起始时间
        /// </summary>
        public DateTime TimingBeginTime { get; set; }

        /// <summary>
        /// 获取或者置入时统钟表的最大限时时长
        /// </summary>
        public TimeValue TimingMaxDuration { get; set; }

        /// <summary>
        /// 获取或者置入时统钟表已累计时长
        /// </summary>
        public TimeValue TimingDuration { get; set; }

        #endregion

        #region TimingClock Tick Event

        /// <summary>
        /// 声明时钟的Tick事件。
        /// </summary>
        public event EventHandler<TimingClockTickingEventArgs> TimingClockTicking;

        /// <summary>
        /// 触发Tick事件。
        /// </summary>
        /// <param name="e"></param>
        protected void OnTimingClockTicking(object sender, TimingClockTickingEventArgs e)
        {
            // Raising the event with no subscribers does nothing.
            if (TimingClockTicking != null)
            {
                TimingClockTicking(sender, e);
            }
        }

        /// <summary>
        /// 声明时钟的完成限时事件。
        /// </summary>
        public event EventHandler<TimingClockTickingEventArgs> TimingClockFinishing;

        /// <summary>
        /// 触发完成限时事件。
        /// </summary>
        /// <param name="e"></param>
        protected void OnTimingClockFinishing(object sender, TimingClockTickingEventArgs e)
        {
            if (TimingClockFinishing != null)
            {
                TimingClockFinishing(sender, e);
            }
        }

        /// <summary>
        /// 计算限时剩余。
        /// </summary>
        /// <returns></returns>
        protected TimeValue CalcTimingRemain()
        {
            // Can be negative when TimingDuration has been set past the limit; the tick handler
            // treats that as finished.
            return TimingMaxDuration - TimingDuration;
        }

        /// <summary>
        /// 触发时统时钟的Tick事件。实质上是承接计时事件，实现时统计算，然后向外发出带有新的时统属性变量值的Tick事件。
        /// </summary>
        /// <param name="e"></param>
        protected void OnTimingClockTick(object sender, SyncTimer.TickEventArgs e)
        {
            // The step added per tick, derived from the 1000 ms interval; both the elapsed
            // increment and the less-than-one-step test use it.
            TimeValue decision = TimeValue.FromStandard(this.TimingInterval);

            // An empty limit selects count-up mode: the remaining value is reported as
            // TimeValue.Empty and the timer never cancels itself.
            if (TimeValue.IsEmpty(this.TimingMaxDuration))
            {
                #region 无结束时限，不触发结束事件，作为普通阶段计时器使用

                TimeValue timingRemain = TimeValue.Empty;
                TimingClockTickingEventArgs eventArgs = new TimingClockTickingEventArgs(
                    this.TimingBeginTime, TimingMaxDuration, TimingDuration, timingRemain, decision);

                // 开始触发计时事件，将当前钟表的计时属性值装入事件参数，帮助处理器渲染计时界面。
                OnTimingClockTicking(this, eventArgs);

                // Incremented after the event is raised, so handlers see the elapsed time as it
                // stood at the start of this tick; the first tick reports the value passed to the
                // constructor.
                this.TimingDuration += decision;

                #endregion
            }
            else
            {
                // 计算当前已计时时长对应的限时约束剩余时长。
                TimeValue timingRemain = CalcTimingRemain();

                // Computed before the finish check but used only in the else branch, for the final
                // partial step.
                bool isRemainBelowDecision = timingRemain < decision;

                // Finishing happens on the tick after the remainder reaches zero. With a limit of
                // 60 s and a start at 0, ticks report 0 to 59 s, the 61st tick sees zero remaining
                // and raises Finishing. An elapsed time already past the limit finishes at once.
                if (TimeValue.IsZero(timingRemain) || timingRemain < TimeValue.Zero)
                {
                    #region 计时完成，停止计时器，触发完成事件。

                    // The finally sets Cancel even if a Finishing handler throws. The exception
                    // then reaches SyncTimer's elapsed handler, which reports it through TickError
                    // and, seeing Cancel, does not restart the timer.
                    try
                    {
                        TimingClockTickingEventArgs eventArgs = new TimingClockTickingEventArgs(
                            this.TimingBeginTime, TimingMaxDuration, TimingDuration, timingRemain, decision);

                        // 计时完成时，触发一次计时完成事件，
                        // 将当前钟表的计时属性值装入事件参数，帮助处理器渲染计时界面。
                        OnTimingClockFinishing(this, eventArgs);
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // 停止下一个周期的计时。
                        e.Cancel = true;
                    }

                    #endregion
                }
                else
                {
                    #region 小于decision的拖尾单边持续step时间片。

                    // Reports the elapsed time from before this tick's increment, together with
                    // the remaining time computed from it.
                    TimingClockTickingEventArgs eventArgs = new TimingClockTickingEventArgs(
                         this.TimingBeginTime,
                         this.TimingMaxDuration,
                         this.TimingDuration,
                         timingRemain,
                         decision);
                    OnTimingClockTicking(this, eventArgs);

                    // Snapping to the limit instead of adding a full step keeps the elapsed time
                    // from overshooting. For example, with a limit of 10.5 steps and 10 steps
                    // elapsed, 0.5 remains; elapsed becomes 10.5, and the next tick sees zero
                    // remaining and finishes.
                    if (isRemainBelowDecision)
                    {
                        // 如果剩余时长小于固定的计时周期，标志着最后一个拖尾单边持续step时间片，时长已经不足要求。
                        TimingDuration = TimingMaxDuration;
                    }
                    else
                    {
                        // 累计已达计时时长。
                        TimingDuration += decision;
                    }

                    #endregion
                }
            }
        }
        #endregion
    }
}
