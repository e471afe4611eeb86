/*
 * Picks the handler for a given message; the common receiver calls it once per message.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication;

namespace TelleRio.SubSystem.CBT.Message.Model.Handler
{
    public interface IMessageHandlerProvider
    {
        IMessageHandler GetMessageHandler(IMessage message);
    }
}
