/*
 * A list of marking units with lookups by unit SID and by an item that a unit contains. The item
 * lookups scan each unit's MKItems and accept the unit when any one item matches all four SIDs:
 * section structure, section structure partition, item structure and item.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKUnitList : List<NCREMKUnit>, INCREMKUnitCollection
    {
        public NCREMKUnitList()
        {
        }

        public int GetMKUnitCount()
        {
            return Count;
        }

        public NCREMKUnit GetMKUnitBySID(string mkUnitSID)
        {
            // Ordinal string.Equals on SID; returns null when no unit matches.
            return Find(delegate(NCREMKUnit mkUnit) {
                return string.Equals(mkUnit.SID, mkUnitSID);
            });
        }

        public NCREMKUnit GetFirstMKUnitByItemSID(string sectionStructSID, string sectionStructPartitionSID,
            string itemStructSID, string itemSID)
        {
            // Returns the first unit in list order that holds a matching item, or null; later
            // units holding the same item are never reached.
            return Find(delegate(NCREMKUnit mkUnit) {
                foreach (var mkItem in mkUnit.MKItems) {
                    if (mkItem.EqualsSectionStructSID(sectionStructSID) 
                        && mkItem.EqualsSectionStructPartitionSID(sectionStructPartitionSID)
                        && mkItem.EqualsItemStructSID(itemStructSID)
                        && mkItem.EqualsItemSID(itemSID)) {
                        return true;
                    }
                }
                return false;
            });
        }

        public List<NCREMKUnit> GetMKUnitsByItemSID(string sectionStructSID, string sectionStructPartitionSID, string itemStructSID, string itemSID)
        {
            // Returns every unit that holds a matching item, in list order, each at most once even
            // if several of its items match; returns an empty list when none do.
            return FindAll(delegate(NCREMKUnit mkUnit) {
                foreach (var mkItem in mkUnit.MKItems)
                {
                    if (mkItem.EqualsSectionStructSID(sectionStructSID)
                        && mkItem.EqualsSectionStructPartitionSID(sectionStructPartitionSID)
                        && mkItem.EqualsItemStructSID(itemStructSID)
                        && mkItem.EqualsItemSID(itemSID))
                    {
                        return true;
                    }
                }
                return false;
            });
        }
    }
}
