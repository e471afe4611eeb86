/*
 * Services available to a handler: finding an object by its name and obtaining a message sender.
 */
using TelleRio.SubSystem.CBT.Message.Model.Transfer;

namespace TelleRio.SubSystem.CBT.Message.Model.Handler
{
    public interface IMessageHandlerContext
    {
        object FindObjByName(string objName);

        IMessageSender GetMessageSender();
    }
}
