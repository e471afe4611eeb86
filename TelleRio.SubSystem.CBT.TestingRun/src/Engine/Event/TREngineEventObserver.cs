/*
 * Fans engine notifications out to any number of listeners: it implements the listener interface
 * itself, and each notification method walks the registered list in the order listeners were
 * added, passing the same arguments to each one. Listeners are added and removed at runtime
 * through the two registration methods, and the list is the only state. Because the observer is
 * itself a listener, it can be placed wherever a single listener is expected, including inside
 * another observer.
 */
using System;

using System.Collections.Generic;


namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    /// <summary>
    /// 考试流程引擎事件观察者
    /// </summary>
    public class TREngineEventObserver : ITREngineEventListener
    {
        #region 实例变量

        /// <summary>
        /// Kept in registration order; duplicates are allowed, and a listener added twice receives
        /// each notification twice.
        /// </summary>
        private List<ITREngineEventListener> eventListeners;

        #endregion

        #region 实例构造器

        /// <summary>
        /// 默认构造器
        /// </summary>
        public TREngineEventObserver()
        {
            // Created once and never replaced, so the list is empty until the first
            // AddEventLitener call; notifying with no listeners does nothing.
            eventListeners = new List<ITREngineEventListener>();
        }

        #endregion

        #region 实例功能函数集

        /// <summary>
        /// 增加一个事件监听者
        /// </summary>
        /// <param name="eventListener">事件监听者</param>
        public void AddEventLitener(ITREngineEventListener eventListener)
        {
            // No null or duplicate check is made; a null entry would throw NullReferenceException
            // on the next notification.
            eventListeners.Add(eventListener);
        }

        /// <summary>
        /// 删除一个事件监听者
        /// </summary>
        /// <param name="eventListener">事件监听者</param>
        public Boolean RemoveEventLitener(ITREngineEventListener eventListener)
        {
            // List.Remove drops only the first equal entry and returns false when none is found,
            // so a listener added twice must be removed twice.
            return eventListeners.Remove(eventListener);
        }

        #endregion

        #region ITREngineEventListener成员

        public void OnTestingEngineBeginLoadPaperNotify(TREngineBeginLoadPaperNotifyEventArgs args)
        {
            // If a listener adds or removes listeners during its callback, the enumerator throws
            // InvalidOperationException; an exception from any listener also stops the loop, so
            // listeners after it miss that notification.
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineBeginLoadPaperNotify(args);
            }
        }

        public void OnTestingEngineEndLoadPaperNotify(TREngineEndLoadPaperNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndLoadPaperNotify(args);
            }
        }

        public void OnTestingEnginePageNavigatingNotify(TREnginePageNavigatingNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEnginePageNavigatingNotify(args);
            }
        }

        public void OnTestingEngineBeginLoadPageNotify(TREngineBeginLoadPageNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineBeginLoadPageNotify(args);
            }
        }

        public void OnTestingEngineEndLoadPageNotify(TREngineEndLoadPageNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndLoadPageNotify(args);
            }
        }

        public void OnTestingEngineEndSectionNotify(TREngineEndSectionNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndSectionNotify(args);
            }
        }

        public void OnTestingEngineEndPaperNotify(TREngineEndPaperNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndPaperNotify(args);
            }
        }

        public void OnTestingEngineEndAssessmentNotify(TREngineEndAssessmentNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndAssessmentNotify(args);
            }
        }

        public void OnTestingEngineEndTestingNotify(TREngineEndTestingNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndTestingNotify(args);
            }
        }

        public void OnTestingEngineEndTestingRunNotify(TREngineEndTestingRunNotifyEventArgs args)
        {
            foreach (ITREngineEventListener eventListener in eventListeners)
            {
                eventListener.OnTestingEngineEndTestingRunNotify(args);
            }
        }

        #endregion
    }
}
