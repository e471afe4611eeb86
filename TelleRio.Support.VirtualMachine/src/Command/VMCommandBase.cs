/*
 * A command run on the host for a machine, given as its command text.
 */
namespace TelleRio.Support.VirtualMachine.Command
{
    public abstract class VMCommandBase
    {
        public abstract string GetText();
    }
}
