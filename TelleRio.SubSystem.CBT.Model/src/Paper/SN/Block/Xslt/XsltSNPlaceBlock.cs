/*
 * Turns a page's SN mappings into one string parameter for the page stylesheet, keyed
 * "SN_Place_Table": each mapping's element path (item/sub-item/interaction SIDs) with the SN text
 * shown in its place, written like the resource table, e.g. {'I1//':'1','I1/S1/':'(1)'}.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;

namespace TelleRio.SubSystem.CBT.Model.Paper.SN.Block.Xslt
{
    public class XsltSNPlaceBlock
    {
        private const string XSLT_TEMPLATE_PARAM_KEY_SN_PLACE = "SN_Place_Table";

        /// <summary>
        /// 构建SN替代表文本；itemSIDs不为null时只取这些试题的映射
        /// </summary>
        public static string BuildSNPlaceTableText(ISNMappingCollection snMappings, IEnumerable<string> itemSIDs)
        {
            StringBuilder text = new StringBuilder("{");
            if (snMappings != null)
            {
                foreach (ISNMapping mapping in snMappings)
                {
                    if (itemSIDs != null && !itemSIDs.Contains(mapping.GetItemSID()))
                    {
                        continue;
                    }
                    text.AppendFormat("'{0}/{1}/{2}':'{3}',", mapping.GetItemSID(), mapping.GetSubItemSID(), mapping.GetInteractionSID(), mapping.GetSNDisplayText());
                }
            }
            if (text.Length > 1)
            {
                text.Remove(text.Length - 1, 1);
            }
            return text.Append("}").ToString();
        }

        /// <summary>
        /// 构建XSLT组件模板参数集
        /// </summary>
        public static Dictionary<string, string> BuildXsltTemplateParams(ISNMappingCollection snMappings, IEnumerable<string> itemSIDs)
        {
            Dictionary<string, string> templateParams = new Dictionary<string, string>();
            templateParams.Add(XSLT_TEMPLATE_PARAM_KEY_SN_PLACE, BuildSNPlaceTableText(snMappings, itemSIDs));
            return templateParams;
        }

        private XsltSNPlaceBlock()
        {
        }
    }
}
