/*
 * The context half of the common receiver: the context handed to every handler of a batch is the
 * one set on the receiver.
 */
using TelleRio.SubSystem.CBT.Message.Model.Handler;

namespace TelleRio.SubSystem.CBT.Message.Model.Imp.Transfer
{
    public partial class CommonMessageReceiver
    {
        public IMessageHandlerContext MessageHandlerContext { get; set; }

        protected IMessageHandlerContext GetMessageHandlerContext()
        {
            return this.MessageHandlerContext;
        }
    }
}
