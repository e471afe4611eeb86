/*
 * Marks whether a message has been read, with explicit values 0 and 1.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Communication
{
    public enum MessageSignState
    {
        Unread = 0,
        Read = 1
    }
}
