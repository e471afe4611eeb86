/*
 * Reformats an XML marking-standard string into indented multi-line text for display.
 */
namespace TALVEVEX.WELSAVIO.CBT.Stating.Models
{
    using System.Xml.XPath;

    using TALVEVEX.WELSAVIO.CBM.Model;
    using System.Xml;
    using System.IO;

    public class NCRESTMKStandardContent
    {
        public static string FormatToTextWithMultiLines(string text, int indentation_delta = 4)
        {
            var xdoc = new System.Xml.XmlDocument();
            // With XmlResolver null, no external DTDs or entities are fetched; malformed text
            // makes LoadXml throw.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(text);
            var sw = new StringWriter();
            using (var writer = new System.Xml.XmlTextWriter(sw))
            {
                // Indent characters per nesting level, e.g. 4 gives four spaces.
                writer.Indentation = indentation_delta;
                writer.Formatting = System.Xml.Formatting.Indented;
                xdoc.WriteContentTo(writer);
                writer.Close();
            }

            return sw.ToString();
        }
    }
}
