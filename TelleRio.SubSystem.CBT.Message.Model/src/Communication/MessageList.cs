/*
 * A mutable message list that serves as a message collection. Empty is one shared instance, so
 * anything added to it is seen everywhere.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Message.Model.Communication
{
    public class MessageList: List<MessageBase>, IMessageCollection
    {
        public static readonly MessageList Empty = new MessageList();
        public MessageList()
        {}

        public MessageList(IEnumerable<MessageBase> collection) : base(collection)
        {}
    }
}
