/*
 * Takes a batch of messages and hands each one, in collection order, to the handler that the
 * shared handler factory picks for it. The context is fetched once per batch and passed to every
 * handler.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication;
using TelleRio.SubSystem.CBT.Message.Model.Handler;
using TelleRio.SubSystem.CBT.Message.Model.Transfer;

namespace TelleRio.SubSystem.CBT.Message.Model.Imp.Transfer
{
    public partial class CommonMessageReceiver : IMessageReceiver
    {
        public CommonMessageReceiver()
        {
        }

        /// <summary>
        /// Protected so that a subclass can supply a different handler provider.
        /// </summary>
        protected IMessageHandlerProvider GetMessageHandlerProvider()
        {
            return MessageHandlerFactory.GetInstance();
        }

        public void ReceiveMessages(IMessageCollection messages)
        {
            IMessageHandlerProvider messageHandlerProvider = GetMessageHandlerProvider();
            IMessageHandlerContext context = GetMessageHandlerContext();
            IMessageHandler messageHandler;
            foreach (MessageBase msg in messages)
            {
                messageHandler = messageHandlerProvider.GetMessageHandler(msg);
                // There is no catch here, so a handler's exception stops the loop and leaves the
                // rest of the batch unhandled.
                messageHandler.HandleMessage(msg, context);
            }
        }
    }
}
