/*
 * Holds the fixed file name of every item's XSLT template; XsltItemDisplayView uses these
 * constants to find the template in an item's directory.
 */
namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Item
{
    public class XsltItemTemplateContent
    {
        public const string FILE_TITLE = "ItemTemplate";
        public const string FILE_NAME = "ItemTemplate.xsl";

        public static string GetFileName()
        {
            return FILE_NAME;
        }

        public XsltItemTemplateContent()
        {
        }
    }
}
