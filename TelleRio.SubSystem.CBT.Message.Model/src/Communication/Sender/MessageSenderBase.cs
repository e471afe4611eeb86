/*
 * Names the party that sent a message; the concrete form is left to subclasses.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Communication.Sender
{
    public abstract class MessageSenderBase
    {
    }
}
