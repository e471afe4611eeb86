/*
 * A list of marking items that reports whether any item's ItemSID equals qbItemSID, compared
 * ordinally with string.Equals; an empty list answers false.
 */
using System;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKItemList : List<NCREMKItem>, INCREMKItemCollection
    {
        public NCREMKItemList()
        {
        }

        public bool ContainsQBItemSID(string qbItemSID)
        {
            return Exists(delegate(NCREMKItem markingItem)
            {
                return string.Equals(markingItem.ItemSID, qbItemSID);
            });
        }
    }
}
