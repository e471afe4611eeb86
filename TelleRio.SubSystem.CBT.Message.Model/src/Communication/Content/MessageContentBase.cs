/*
 * The body a message carries; each kind of message brings its own content subclass.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Communication.Content
{
    public abstract class MessageContentBase
    {
    }
}
