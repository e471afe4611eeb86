/*
 * Contract for code that processes one message, using a context to look up objects and send
 * further messages.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication;

namespace TelleRio.SubSystem.CBT.Message.Model.Handler
{
    public interface IMessageHandler
    {
        void HandleMessage(IMessage message, IMessageHandlerContext context);
    }
}
