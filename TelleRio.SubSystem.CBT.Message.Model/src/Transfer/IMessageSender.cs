/*
 * Sends a batch of messages, given as one collection, in a single call.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication;

namespace TelleRio.SubSystem.CBT.Message.Model.Transfer
{
    public interface IMessageSender
    {
        void SendMessages(IMessageCollection messages);
    }
}
