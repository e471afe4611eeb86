/*
 * Set of marking items that can tell whether one of them stands for a given question-bank item.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public interface INCREMKItemCollection : IEnumerable<NCREMKItem>
    {
        bool ContainsQBItemSID(string qbItemSID);
    }
}
