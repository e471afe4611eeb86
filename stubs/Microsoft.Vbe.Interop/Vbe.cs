// Stand-in for Microsoft.Vbe.Interop, the VBA editor object model of the Office host programs,
// which these machines lack. Only the members the Access scoring code calls; a project holds no
// components unless the caller adds them.
using System.Collections.Generic;

namespace Microsoft.Vbe.Interop
{
    public class CodeModule
    {
        public List<string> Source { get; } = new List<string>();
        public int CountOfLines { get { return Source.Count; } }
        public string get_Lines(int startLine, int count)
        {
            return string.Join("\r\n", Source.GetRange(startLine - 1, count));
        }
    }

    public class VBComponent
    {
        public CodeModule CodeModule { get; } = new CodeModule();
    }

    public class VBProject
    {
        public List<VBComponent> VBComponents { get; } = new List<VBComponent>();
    }

    public class VBE
    {
        public VBProject ActiveVBProject { get; } = new VBProject();
    }
}
