/*
 * Identifies one message; the concrete form of the identifier is left to subclasses.
 */
namespace TelleRio.SubSystem.CBT.Message.Model.Communication.Identifier
{
    public abstract class MessageIdentifierBase
    {
    }
}
