/*
 * Describes a page script call: a function name plus an argument array from GetParams, which is
 * empty unless a subclass overrides it.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    public class InvokeFunction
    {
        public string Name {
            get;
            set;
        }

        public InvokeFunction(string name)
        {
            this.Name = name;
        }

        public virtual object[] GetParams()
        {
           return new object[] {};
        }
    }
}
