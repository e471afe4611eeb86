/*
 * Named attribute values read from a machine (its state, or the lines of its info), keyed by name;
 * setting a name again replaces its value.
 */
using System.Collections.Generic;

namespace TelleRio.Support.VirtualMachine
{
    public class VMAttributeValCollection : Dictionary<string, string>
    {
        public void SetAttrVal(string name, string val)
        {
            this[name] = val;
        }

        public int GetCount()
        {
            return this.Count;
        }
    }
}
