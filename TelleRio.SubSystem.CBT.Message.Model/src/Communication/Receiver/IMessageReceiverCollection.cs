/*
 * The receivers a single message is addressed to.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Communication.Receiver
{
    public interface IMessageReceiverCollection
    {
    }
}
