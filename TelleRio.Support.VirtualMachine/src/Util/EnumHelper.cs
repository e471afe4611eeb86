/*
 * Formats an enum value as its member name, e.g. MachineState_Running.
 */
using System;

namespace TelleRio.Support.VirtualMachine.Util
{
    public static class EnumHelper<T> where T : struct
    {
        public static string FormatValueToString(T value)
        {
            return Enum.GetName(typeof(T), value) ?? value.ToString();
        }
    }
}
