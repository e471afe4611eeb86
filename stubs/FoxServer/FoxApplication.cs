// Stand-in for FoxServer.FoxApplication, the COM automation server of Visual FoxPro 9 (a host
// program these machines lack). Creating it works; every command or expression it is asked to run
// fails as COM does when the program is missing, so each check that needs FoxPro reports the error.
using System.Runtime.InteropServices;

namespace FoxServer
{
    public class FoxApplication
    {
        /// <summary>The HRESULT COM gives when the class is not registered.</summary>
        public const int NotRegistered = unchecked((int)0x80040154);

        public void DoCmd(string command)
        {
            throw Missing(command);
        }

        public dynamic Eval(string expression)
        {
            throw Missing(expression);
        }

        public void SetVar(string name, object value)
        {
            throw Missing(name);
        }

        public void Quit() { }

        private static COMException Missing(string what)
        {
            return new COMException("Visual FoxPro is not installed on this machine; cannot run '" + what + "'", NotRegistered);
        }
    }
}
