/*
 * Callback invoked when receiving fails; it is passed no details about the error.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Transfer
{
    public interface IMessageReceiveListener
    {
        void OnReceiveError();
    }
}
