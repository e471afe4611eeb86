/*
 * Mobile contact that keeps its entries per instance and its allowed groups in one static list
 * shared by every mobile contact, and gives both out as lists of the base types.
 */
using System.Collections.Generic;
using TelleRio.Biz;
using TelleRio.Biz.DataField.Communication;

namespace TelleRio.Biz.DataField.Contact
{
    public class MobileContact : BaseContact
    {
        public static List<MobileContactGroup> EnableGroups { get; private set; }
        public List<MobileContactItem> ContactItems { get; protected set; }

        static MobileContact()
        {
            // Runs once per application domain, so all instances see this same list object.
            EnableGroups = new List<MobileContactGroup>();
        }

        #region Contact 成员

        /// <summary>
        /// Copies into a new list, so edits to it do not reach ContactItems; ContactItems stays
        /// null until a derived class sets it, and until then the list is empty.
        /// </summary>
        public override List<BaseContactItem> GetContactItems()
        {
            return (ContactItems ?? new List<MobileContactItem>()).ConvertAll<BaseContactItem>(delegate(MobileContactItem item)
                {
                    return item;
                });
        }

        public override List<BaseContactGroup> GetContactGroups()
        {
            return EnableGroups.ConvertAll<BaseContactGroup>(delegate(MobileContactGroup item)
                {
                    return item;
                });
        }

        #endregion
    }
}
