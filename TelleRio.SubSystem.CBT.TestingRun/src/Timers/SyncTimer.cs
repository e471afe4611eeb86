using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace TelleRio.SubSystem.CBT.TestingRun.Timers
{
    #region Definition of SyncTimer
    /// <summary>
    /// Used to perform syncronous tick event calls for System.Timers.Timer
    /// </summary>
    public class SyncTimer : System.Timers.Timer
    {
        #region Life-Cycle Code

        /// <summary>
        /// Initializes a new instance of the SyncTimer class
        /// </summary>
        public SyncTimer()
        {
            // Every Elapsed event goes through OnSyncTimerElapsed, which stops the timer before
            // raising Tick. Ticks therefore never overlap, even though System.Timers raises
            // Elapsed on thread-pool threads.
            base.Elapsed += OnSyncTimerElapsed;
        }

        /// <summary>
        /// Initializes a new instance of the SyncTimer class
        /// </summary>
        public SyncTimer(int interval)
            : this()
        {
            base.Interval = interval;
        }
        #endregion

        #region Tick Event

        /// <summary>
        /// Event args for Tick events.
        /// </summary>
        public class TickEventArgs : EventArgs
        {
            private bool _cancel = false;
            public TickEventArgs()
            {
                Cancel = false;
            }

            /// <summary>
            /// Gets or Sets a value indicating if the Timer continues after this tick
            /// </summary>
            public bool Cancel
            {
                get { return _cancel; }
                set { _cancel = value; }
            }
        }

        private EventHandler<TickEventArgs> _tickEventHandler;

        /// <summary>
        /// Occurs when the Interval has elapsed
        /// </summary>
        public event EventHandler<TickEventArgs> Tick
        {
            // This is a lock-free add. It retries the CompareExchange until no other thread has
            // changed the handler list between the read and the write, so two concurrent
            // subscriptions cannot overwrite each other.
            add
            {
                EventHandler<TickEventArgs> oldHandler;
                EventHandler<TickEventArgs> assumedHandler = _tickEventHandler;
                do
                {
                    oldHandler = assumedHandler;
                    EventHandler<TickEventArgs> newHandler = (EventHandler<TickEventArgs>)Delegate.Combine(oldHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref _tickEventHandler, newHandler, oldHandler);
                } while (assumedHandler != oldHandler);
            }
            // This is the same retry loop as add. If the handler was never subscribed,
            // Delegate.Remove leaves the list unchanged.
            remove
            {
                EventHandler<TickEventArgs> oldHandler;
                EventHandler<TickEventArgs> assumedHandler = _tickEventHandler;
                do
                {
                    oldHandler = assumedHandler;
                    EventHandler<TickEventArgs> newHandler = (EventHandler<TickEventArgs>)Delegate.Remove(oldHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref _tickEventHandler, newHandler, oldHandler);
                } while (assumedHandler != oldHandler);
            }
        }

        protected void OnTick(TickEventArgs e)
        {
            // The handler list is read twice here, so a removal on another thread between the
            // check and the call can leave a null to invoke.
            if (_tickEventHandler != null)
                _tickEventHandler(this, e);
        }
        #endregion

        #region TickError Event

        /// <summary>
        /// Event args for TickError events.
        /// </summary>
        public class TickErrorEventArgs : EventArgs
        {
            private System.Exception _error;
            public TickErrorEventArgs(System.Exception error)
            {
                Error = error;
            }

            /// <summary>
            /// Gets or Sets the exception that was thrown during the Tick event
            /// </summary>
            public System.Exception Error
            {
                get { return _error; }
                set { _error = value; }
            }
        }

        private EventHandler<TickErrorEventArgs> _tickErrorEventHandler;

        /// <summary>
        /// Occurs when there is an exception in the Tick event
        /// </summary>
        public event EventHandler<TickErrorEventArgs> TickError
        {
            // This uses the same lock-free retry as Tick.add.
            add
            {
                EventHandler<TickErrorEventArgs> oldHandler;
                EventHandler<TickErrorEventArgs> assumedHandler = _tickErrorEventHandler;
                do
                {
                    oldHandler = assumedHandler;
                    EventHandler<TickErrorEventArgs> newHandler = (EventHandler<TickErrorEventArgs>)Delegate.Combine(oldHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref _tickErrorEventHandler, newHandler, oldHandler);
                } while (assumedHandler != oldHandler);
            }
            remove
            {
                EventHandler<TickErrorEventArgs> oldHandler;
                EventHandler<TickErrorEventArgs> assumedHandler = _tickErrorEventHandler;
                do
                {
                    oldHandler = assumedHandler;
                    EventHandler<TickErrorEventArgs> newHandler = (EventHandler<TickErrorEventArgs>)Delegate.Remove(oldHandler, value);
                    assumedHandler = Interlocked.CompareExchange(ref _tickErrorEventHandler, newHandler, oldHandler);
                } while (assumedHandler != oldHandler);
            }
        }

        protected void OnTickError(TickErrorEventArgs e)
        {
            if (_tickErrorEventHandler != null)
                _tickErrorEventHandler(this, e);
        }
        #endregion

        #region Timer Method

        /// <summary>
        /// Fires the Tick event and restarts the timer if the event did not cancel it
        /// </summary>
        private void OnSyncTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Ensure synchronization
            Stop();
            TickEventArgs tickEventArgs = new TickEventArgs();
            try
            {
                // Raise the tick event
                OnTick(tickEventArgs);
            }
            catch (System.Exception ex)
            {
                // An exception from Tick is passed to TickError instead of being rethrown. The
                // timer then still restarts unless Cancel was set before the throw. An exception
                // thrown by a TickError handler itself is not caught here.
                OnTickError(new TickErrorEventArgs(ex));
            }

            // Resume counting up the Interval if not cancelled
            if (tickEventArgs.Cancel)
                return;
            else
                Start();
        }
        #endregion
    }
    #endregion
}
