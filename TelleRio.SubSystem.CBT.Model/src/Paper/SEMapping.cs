/*
 * Ties a paper and section to one item element path and the page that shows it. The list type
 * looks mappings up by interaction SID, by whole path, or by page. Levels are told apart by null
 * parts of the path: a null sub-item SID or interaction SID means the mapping stops above that
 * level.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Item.Element;

namespace TelleRio.SubSystem.CBT.Model.Paper
{
    /// <summary>
    /// 试卷元素映射：试卷、节、题目元素路径与所在页面的对应。
    /// </summary>
    public class SEMapping
    {
        public SEMapping(string paperSID, string sectionSID, string itemSID, string subItemSID, string interactionSID, string pageSID)
        {
            this.PaperSID = paperSID;
            this.SectionSID = sectionSID;
            // The three SIDs are folded into one ItemElementPath, so the Exists checks below read
            // that path rather than the constructor arguments.
            this.ItemElementPath = new ItemElementPath(itemSID, subItemSID, interactionSID);
            this.PageSID = pageSID;
        }

        public string PaperSID { get; set; }

        public string SectionSID { get; set; }

        public ItemElementPath ItemElementPath { get; set; }

        public string PageSID { get; set; }

        public bool ExistsSubItem()
        {
            return this.ItemElementPath.SubItem != null;
        }

        public bool ExistsInteraction()
        {
            return this.ItemElementPath.Interaction != null;
        }

        /// <summary>
        /// 题目、小题和交互都存在。
        /// </summary>
        public bool ExistsAll()
        {
            // An item-level mapping, with sub-item and interaction both null, returns false here
            // even though its item is set.
            return this.ItemElementPath.Item != null && ExistsSubItem() && ExistsInteraction();
        }
    }

    /// <summary>
    /// 表示试卷元素映射列表的类，此类是一个集合类。
    /// </summary>
    public class SEMappingList : List<SEMapping>
    {
        public SEMappingList() : base() { }

        public SEMappingList(IEnumerable<SEMapping> collection) : base(collection) { }

        public SEMapping GetSEMappingByInteractionSID(string interactionSID)
        {
            // ExistsInteraction is tested first, so EqualsInteraction runs only on paths that have
            // an interaction; the first match is returned, or null if none matches.
            return this.Find((mapping) => mapping.ExistsInteraction() && mapping.ItemElementPath.EqualsInteraction(interactionSID));
        }

        public SEMapping GetSEMappingByItemElementPath(ItemElementPath itemElementPath)
        {
            // object.Equals returns true when both are null and otherwise uses ItemElementPath's
            // own Equals; the first match wins, and null comes back if none matches.
            return this.Find((mapping) => object.Equals(mapping.ItemElementPath, itemElementPath));
        }

        /// <summary>
        /// 页面上各元素的路径，按映射的先后。
        /// </summary>
        public ItemElementPathList GetItemElementPathsByPageSID(string pageSID)
        {
            ItemElementPathList paths = new ItemElementPathList();
            foreach (SEMapping mapping in this)
            {
                // The static string.Equals accepts nulls, so a null pageSID matches mappings whose
                // PageSID is also null; with no match the list comes back empty.
                if (string.Equals(mapping.PageSID, pageSID))
                {
                    paths.Add(mapping.ItemElementPath);
                }
            }
            return paths;
        }
    }
}
