/*
 * A list of papers that also serves as IPaperCollection, adding lookup by SID.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper
{
    public class PaperList : List<PaperBase>, IPaperCollection
    {
        public PaperList()
        { }

        public PaperList(IEnumerable<PaperBase> collection) :
            base(collection)
        { }

        public PaperBase GetBySID(string paperSID)
        {
            // Returns the first paper whose SID matches exactly, or null if none does.
            return base.Find( item=> string.Equals(item.GetSID(),paperSID));
        }
    }
}
