/*
 * Event data that carries the exception raised while a message was being handled; only subclasses
 * may replace the stored exception.
 */
using System;

namespace TelleRio.SubSystem.CBT.Message.Model.Event
{
    public class MessageHandlingErrorEventArgs: EventArgs
    {
        public MessageHandlingErrorEventArgs(Exception error)
        {
            this.Error = error;
        }

        public Exception Error
        {
            get { return this.error;}
            protected set { this.error = value;}
        }

        private Exception error;
    }
}
