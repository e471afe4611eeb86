/*
 * The line parser of the '#'-delimited (Photoshop) detail: one segment is "parent|name|text";
 * "name|text" and a bare "text" (used as its own name) have no parent.
 */
namespace TALVEVEX.WELSAVIO.CBT.Stating.Models
{
    using System;

    public partial class NCRESTAnswerDetail
    {
        public partial class STADParser
        {
            public static void ParseAdbPhotoshopDetailLine(string line, out string scoringNodeParentName, out string scoringNodeName, out string scoringNodeText)
            {
                var parts = line.Split(new char[] { '|' }, 3);
                scoringNodeParentName = parts.Length == 3 ? parts[0].Trim() : string.Empty;
                scoringNodeName = parts[Math.Max(0, parts.Length - 2)].Trim();
                scoringNodeText = parts[parts.Length - 1].Trim();
            }
        }
    }
}
