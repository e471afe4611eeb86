/*
 * A command line to run in the guest: the program and its arguments, and what it printed.
 */
using System.Collections.Generic;

namespace TelleRio.Support.VirtualMachine.CommandLine
{
    public abstract class VMCommandLineBase
    {
        public abstract string GetText();
        public abstract IEnumerable<string> GetArguments();
    }

    public abstract class VMCommandLineOutputBase
    {
        public abstract string GetText();
    }
}
