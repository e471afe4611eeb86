/*
 * A message made of its five parts, each handed in once and read back through the IMessage
 * getters.
 */
using TelleRio.SubSystem.CBT.Message.Model.Communication.Content;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Identifier;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Receiver;
using TelleRio.SubSystem.CBT.Message.Model.Communication.Sender;

namespace TelleRio.SubSystem.CBT.Message.Model.Communication
{
    /// <summary>
    /// All five members of IMessage are virtual, so a subclass may compute a part instead of
    /// returning the stored one.
    /// </summary>
    public abstract class MessageBase : IMessage
    {
        /// <summary>
        /// The five parts are readonly and fixed by the constructor. The class never calls its own
        /// getters, so overriding a getter changes only what outside callers see.
        /// </summary>
        private readonly MessageIdentifierBase identifier;
        private readonly MessageFamily family;
        private readonly MessageSenderBase sender;
        private readonly IMessageReceiverCollection receivers;
        private readonly MessageContentBase content;

        /// <summary>
        /// No argument is checked here; a null part is stored and later returned as null by its
        /// getter.
        /// </summary>
        protected MessageBase(MessageIdentifierBase identifier, MessageFamily family, MessageSenderBase sender,
            IMessageReceiverCollection receivers, MessageContentBase content)
        {
            this.identifier = identifier;
            this.family = family;
            this.sender = sender;
            this.receivers = receivers;
            this.content = content;
        }

        /// <summary>
        /// Each getter returns the stored reference itself. Changing a mutable part through it
        /// changes it for every holder of the message.
        /// </summary>
        public virtual MessageIdentifierBase GetIdentifier() { return this.identifier; }

        public virtual MessageFamily GetFamily() { return this.family; }

        public virtual MessageSenderBase GetSender() { return this.sender; }

        public virtual IMessageReceiverCollection GetReceivers() { return this.receivers; }

        public virtual MessageContentBase GetContent() { return this.content; }
    }
}
