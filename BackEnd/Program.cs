/*
 * The start of the back end: one typed command runs one job of the parts, with the settings in
 * App.config, and prints its result. With no command, or an unknown one, it lists the commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BackEnd
{
    internal static partial class Program
    {
        private class Command
        {
            public string Name, Usage, Description;
            public Func<string[], int> Run;
        }

        private static readonly List<Command> Commands = new List<Command>
        {
            // one line a command: new Command { Name = "…", Usage = "…", Description = "…", Run = Method },
            new Command { Name = "pack", Usage = "<folder> <segment dir> <name> <segment count>", Description = "zip the folder's subfolders, split into <name>_N.ds segments and save the divide list beside them", Run = Pack },
            new Command { Name = "unpack", Usage = "<segment dir> <dest folder>", Description = "join the segments listed by the divide list and extract them into <dest folder>/<name>", Run = Unpack },
            new Command { Name = "spec", Usage = "<saved operator file> <value1> <value2>", Description = "load a saved match operator (OperatorFactory text or family code) and print whether value1 matches value2", Run = MatchSpecification },
        };

        private static int Main(string[] args)
        {
            Command command = args.Length == 0 ? null : Commands.FirstOrDefault(c => c.Name == args[0]);
            if (command == null)
            {
                Console.WriteLine("usage: BackEnd.exe <command> [arguments]");
                foreach (Command c in Commands)
                {
                    Console.WriteLine("  {0} {1}\n      {2}", c.Name, c.Usage, c.Description);
                }
                return args.Length == 0 ? 0 : 1;
            }
            try
            {
                return command.Run(args.Skip(1).ToArray());
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("{0}: {1}", e.GetType().Name, e.Message);
                return 2;
            }
        }
    }
}
