/*
 * Builds XSL template text by plain string replacement in shells the caller supplies; nothing is
 * parsed or checked as XML. GenItemTemplate fills the item shell with one xsl:include per
 * sub-item, numbered from 1. The per-kind sub-item methods all funnel into GenSubItemTemplate and
 * differ only in whether they pass a body. Choice, essay, diagram and file-operation sub-items
 * pass none and so show the stem; cloze and gap-match pass their body, with null turned into an
 * empty string so the interaction-token path is still taken.
 */
namespace TelleRio.Biz.Model.Item.Utils
{
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 由模板外壳生成题、小题的xsl模板。
    /// 外壳中的令牌：#ItemSID#、#ViewSeq#、#SubItemSID#；
    /// &lt;!--{SubItemTemplates}--&gt; 处放入各小题模板（SubItemTemplate_n.xsl）的 xsl:include；
    /// &lt;!--{SubItemBody}--&gt; 为小题的中部区域：题干，或题干中以'{交互SID}'令牌标出的交互视图。
    /// </summary>
    public static class ItemTemplateGenerator
    {
        private const string XSL_NS = "http://www.w3.org/1999/XSL/Transform";

        public static string GenItemTemplate(string itemTemplateShell, string itemSID, int subCount, int viewSeq)
        {
            if (itemTemplateShell == null)
            {
                return null;
            }
            StringBuilder includes = new StringBuilder();
            // With subCount 3 this emits includes for SubItemTemplate_1.xsl through
            // SubItemTemplate_3.xsl. A count of zero or less emits none, and the shell's marker is
            // then replaced with nothing.
            for (int i = 1; i <= subCount; i++)
            {
                // Each generated element declares xmlns:xsl itself, so the fragment binds the xsl
                // prefix wherever the shell places it.
                includes.AppendFormat("<xsl:include xmlns:xsl=\"{0}\" href=\"SubItemTemplate_{1}.xsl\"/>", XSL_NS, i);
            }
            // A null itemSID makes Replace remove #ItemSID# instead of substituting it.
            return itemTemplateShell
                .Replace("<!--{SubItemTemplates}-->", includes.ToString())
                .Replace("#ItemSID#", itemSID)
                .Replace("#ViewSeq#", viewSeq.ToString());
        }

        public static string GenChoiceSubItemTemplate(string templateShell, string subItemSID)
        {
            return GenSubItemTemplate(templateShell, null, subItemSID);
        }

        public static string GenClozeSubItemTemplate(string templateShell, string body, string subItemSID)
        {
            return GenSubItemTemplate(templateShell, body ?? string.Empty, subItemSID);
        }

        public static string GenEssaySubItemTemplate(string templateShell, string subItemSID)
        {
            return GenSubItemTemplate(templateShell, null, subItemSID);
        }

        public static string GenDiagramSubItemTemplate(string templateShell, string subItemSID)
        {
            return GenSubItemTemplate(templateShell, null, subItemSID);
        }

        public static string GenGapMatchSubItemTemplate(string templateShell, string body, string subItemSID)
        {
            return GenSubItemTemplate(templateShell, body ?? string.Empty, subItemSID);
        }

        public static string GenFileOperationSubItemTemplate(string templateShell, string subItemSID)
        {
            return GenSubItemTemplate(templateShell, null, subItemSID);
        }

        /// <summary>
        /// body 为 null 时中部区域输出题干（Body/Head）；否则输出 body，其中的'{交互SID}'令牌换成该交互的视图
        /// </summary>
        private static string GenSubItemTemplate(string templateShell, string body, string subItemSID)
        {
            if (templateShell == null)
            {
                return null;
            }
            string middle;
            if (body == null)
            {
                middle = "<xsl:value-of xmlns:xsl=\"" + XSL_NS + "\" select=\"Body/Head\" disable-output-escaping=\"yes\"/>";
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // The capture group makes Regex.Split keep each token as its own part. For
                // example, "a{X1}b" splits into "a", "{X1}" and "b". Adjacent tokens produce empty
                // parts, which are skipped, and braces around other characters are not tokens and
                // stay as text.
                foreach (string part in Regex.Split(body, @"(\{[0-9A-Za-z\-]+\})"))
                {
                    if (part.Length == 0)
                    {
                        continue;
                    }
                    if (part.StartsWith("{") && part.EndsWith("}"))
                    {
                        // Stripping the braces gives the SID, so {X1} becomes apply-templates on
                        // the Body child whose SID attribute is X1.
                        sb.AppendFormat("<xsl:apply-templates xmlns:xsl=\"{0}\" select=\"Body/*[@SID='{1}']\"/>", XSL_NS, part.Substring(1, part.Length - 2));
                    }
                    else
                    {
                        // Any "]]>" in the text is split across two CDATA sections so it cannot
                        // end the wrapper early. disable-output-escaping lets HTML in the body
                        // come out as markup.
                        sb.AppendFormat("<xsl:text xmlns:xsl=\"{0}\" disable-output-escaping=\"yes\"><![CDATA[{1}]]></xsl:text>", XSL_NS, part.Replace("]]>", "]]]]><![CDATA[>"));
                    }
                }
                middle = sb.ToString();
            }
            // The middle part is inserted before #SubItemSID# is replaced, so a literal
            // #SubItemSID# inside the body text is replaced too.
            return templateShell
                .Replace("<!--{SubItemBody}-->", middle)
                .Replace("#SubItemSID#", subItemSID);
        }
    }
}
