/*
 * A guest command line given as a program path and its arguments, and the plain text output of
 * one.
 */
using System.Collections.Generic;

namespace TelleRio.Support.VirtualMachine.CommandLine
{
    public class SimpleVMCommandLine : VMCommandLineBase
    {
        private readonly string text;
        private readonly List<string> arguments;

        public SimpleVMCommandLine(string text, params string[] arguments)
        {
            this.text = text;
            this.arguments = new List<string>(arguments ?? new string[0]);
        }

        public override string GetText()
        {
            return this.text;
        }

        public override IEnumerable<string> GetArguments()
        {
            return this.arguments;
        }
    }

    public class SimpleVMCommandLineOutput : VMCommandLineOutputBase
    {
        private readonly string text;

        public SimpleVMCommandLineOutput(string text)
        {
            this.text = text;
        }

        public override string GetText()
        {
            return this.text;
        }
    }
}
