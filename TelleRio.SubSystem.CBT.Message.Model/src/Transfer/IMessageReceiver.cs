/*
 * Accepts a batch of messages as one collection rather than one message at a time.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication;

namespace TelleRio.SubSystem.CBT.Message.Model.Transfer
{
    public interface IMessageReceiver
    {
        void ReceiveMessages(IMessageCollection messages);
    }
}
