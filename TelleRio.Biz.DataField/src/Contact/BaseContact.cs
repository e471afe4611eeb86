/*
 * Abstract contact that lists its entries and the groups those entries may belong to.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.DataField.Contact
{
    public abstract class BaseContact
    {
        public abstract List<BaseContactItem> GetContactItems();
        public abstract List<BaseContactGroup> GetContactGroups();
    }
}
