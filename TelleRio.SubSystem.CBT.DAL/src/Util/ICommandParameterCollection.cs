/*
 * Declares an enumerable parameter collection that also supports lookup by name.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    public interface ICommandParameterCollection : IEnumerable<CommandParameterBase>
    {
        CommandParameterBase GetCommandParameterByName(string name);
    }
}
