/*
 * Keeps each page's list of item element paths under the page SID, and filters SN mappings down to
 * those whose path appears on any stored page.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Item.Element;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;

namespace TelleRio.SubSystem.CBT.Model.Paper.Page
{
    /// <summary>
    /// 页面的题目元素路径字典，键是页面SID。
    /// </summary>
    public class PageItemElementPathsDictionary : Dictionary<string, ItemElementPathList>
    {
        public void SetItemElementPaths(string pageSID, ItemElementPathList itemElementPaths)
        {
            // The indexer replaces an existing list for the same page instead of throwing the way
            // Add would.
            this[pageSID] = itemElementPaths;
        }

        /// <summary>
        /// 选出路径在字典中出现的SN映射，按给定映射的先后。
        /// </summary>
        public SNMappingList SelectSNMappingsByPaths(IEnumerable<SNMapping> snMappings)
        {
            SNMappingList results = new SNMappingList();
            // The result keeps the input order, and the break adds each mapping at most once even
            // when its path sits on several pages; for mappings A, B and C, with pages holding
            // only A's and C's paths, the result is [A, C].
            foreach (SNMapping snMapping in snMappings)
            {
                foreach (ItemElementPathList paths in this.Values)
                {
                    if (paths.Contains(snMapping.ItemElementPath))
                    {
                        results.Add(snMapping);
                        break;
                    }
                }
            }
            return results;
        }
    }
}
