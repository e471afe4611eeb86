/*
 * A batch of messages, enumerated in order by the receiver and the sender.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Message.Model.Communication
{
    public interface IMessageCollection : IEnumerable<MessageBase>
    {
    }
}
