/*
 * Wraps one event so any code can raise it through Notify; EventNotified subscribers get the
 * sender and arguments passed in unchanged. With no subscribers, Notify does nothing.
 */
using System;

namespace TelleRio.Support.Functions
{
    public class ObjectEventObserver<T>
    {
        public ObjectEventObserver() : base()
        {
        }

        // 事件定义
        public event EventHandler<ObjectEventArgs<T>> EventNotified;

        // 调用订阅者（的处理函数）
        protected void OnEventNotified(object sender, ObjectEventArgs<T> e)
        {
            if (EventNotified != null)
            {
                EventNotified(sender, e);
            }
        }
        public void Notify(object sender, ObjectEventArgs<T> e)
        {
            this.OnEventNotified(sender, e);
        }
    }
}
