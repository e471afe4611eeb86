/*
 * Address contact that keeps its entries per instance and its allowed groups in one static list
 * shared by all address contacts, and gives both out as base-typed lists.
 */
using System.Collections.Generic;
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class AddressContact : BaseContact
    {
        public static List<AddressContactGroup> EnableGroups { get; private set; }
        public List<AddressContactItem> ContactItems { get; protected set; }

        static AddressContact()
        {
            EnableGroups = new List<AddressContactGroup>();
        }

        #region Contact 成员

        /// <summary>
        /// Copies into a new list, so edits to it leave ContactItems alone; ContactItems stays null
        /// until a derived class sets it, and until then the list is empty.
        /// </summary>
        public override List<BaseContactItem> GetContactItems()
        {
            return (ContactItems ?? new List<AddressContactItem>()).ConvertAll<BaseContactItem>(delegate(AddressContactItem item)
                {
                    return item;
                });
        }

        public override List<BaseContactGroup> GetContactGroups()
        {
            return EnableGroups.ConvertAll<BaseContactGroup>(delegate(AddressContactGroup item)
            {
                return item;
            });
        }

        #endregion
    }
}
