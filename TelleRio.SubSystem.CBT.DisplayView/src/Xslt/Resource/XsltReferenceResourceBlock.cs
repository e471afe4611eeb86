/*
 * Turns a page's reference resources into three string parameters for the page stylesheet: the
 * base resource path, a SID-to-path table written as text, and the MxGraph index path.
 */
using System.Collections.Generic;
using System.Text;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource
{
    public class XsltReferenceResourceBlock
    {
        private const string TEXT_SPLIT_OBJ = ",";
        private const string XSLT_TEMPLATE_PARAM_KEY_BASE_RESOURCE_PATH = "PageResourceBaseAddress";
        private const string XSLT_TEMPLATE_PARAM_KEY_RESSID_RESPATH = "ResSID_ResPath_Table";
        private const string XSLT_TEMPLATE_PARAM_KEY_MXGRAPH_INDEX_PATH = "MxGraph_Index_Path";

        /// <summary>
        /// Produces text such as {'a':'x','b':'y'}. Each pair is written with a trailing comma, and
        /// the last comma is cut only when the text is longer than the opening brace, so an empty
        /// list gives {}.
        /// </summary>
        public static string BuildResSIDResPathTableText(IEnumerable<XsltDisplayViewReferenceResource> referenceResources)
        {
            StringBuilder text = new StringBuilder();
            text.Append("{");
            foreach (XsltDisplayViewReferenceResource resource in referenceResources)
            {
                text.AppendFormat("'{0}':'{1}',", resource.SID, resource.Path);
            }
            if (text.Length > 1)
            {
                text.Remove(text.Length - 1, 1);
            }
            text.Append("}");
            return text.ToString();
        }

        /// <summary>
        /// The keys are fixed parameter names the stylesheet must declare; a null base path or
        /// index path is stored as given.
        /// </summary>
        public static Dictionary<string, string> BuildXsltTemplateParams(string baseResourcePath, IEnumerable<XsltDisplayViewReferenceResource> referenceResources, string mxGraphIndexPath)
        {
            Dictionary<string, string> templateParams = new Dictionary<string, string>();
            templateParams.Add(XSLT_TEMPLATE_PARAM_KEY_BASE_RESOURCE_PATH, baseResourcePath);
            templateParams.Add(XSLT_TEMPLATE_PARAM_KEY_RESSID_RESPATH, BuildResSIDResPathTableText(referenceResources));
            templateParams.Add(XSLT_TEMPLATE_PARAM_KEY_MXGRAPH_INDEX_PATH, mxGraphIndexPath);
            return templateParams;
        }

        /// <summary>
        /// Only static members are used, so no instance is made.
        /// </summary>
        private XsltReferenceResourceBlock()
        {
        }
    }
}
