/*
 * Enumerable collection of marking units, with a count and a lookup of the first unit matching
 * section, partition, item-structure and item IDs.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    /// <summary>
    /// NCRE评卷系统的评估试卷-评估单元的数据集合
    /// </summary>
    public interface INCREMKUnitCollection : IEnumerable<NCREMKUnit>
    {
        int GetMKUnitCount();

        NCREMKUnit GetFirstMKUnitByItemSID(string sectionStructSID, string sectionStructPartitionSID, string itemStructSID, string itemSID);
    }
}
