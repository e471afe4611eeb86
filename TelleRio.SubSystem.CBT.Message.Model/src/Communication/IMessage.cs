/*
 * A read-only view of a single message, in which each part is obtained through its own getter
 * method rather than a property.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication.Content;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Identifier;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Receiver;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Sender;

namespace TelleRio.SubSystem.CBT.Message.Model.Communication
{
    public interface IMessage
    {
        MessageIdentifierBase GetIdentifier();

        MessageFamily GetFamily();

        MessageSenderBase GetSender();

        /// <summary>
        /// Receivers come as a collection, so a single message can be addressed to several
        /// receivers.
        /// </summary>
        IMessageReceiverCollection GetReceivers();

        MessageContentBase GetContent();
            
    }
}
