/*
 * Fax contact that keeps its entries per instance and its allowed groups in one static list shared
 * by all fax contacts, and gives both out as lists of the base types.
 */
using System.Collections.Generic;
using TelleRio.Biz;
using TelleRio.Biz.DataField.Communication;

namespace TelleRio.Biz.DataField.Contact
{
    public class FaxContact : BaseContact
    {
        public static List<FaxContactGroup> EnableGroups { get; private set; }
        public List<FaxContactItem> ContactItems { get; protected set; }

        static FaxContact()
        {
            EnableGroups = new List<FaxContactGroup>();
        }

        #region Contact 成员

        /// <summary>
        /// Returns a new list, so edits to it leave ContactItems alone; ContactItems is not set in
        /// this class and stays null until a derived class assigns it, and until then the list is
        /// empty.
        /// </summary>
        public override List<BaseContactItem> GetContactItems()
        {
            return (ContactItems ?? new List<FaxContactItem>()).ConvertAll<BaseContactItem>(delegate(FaxContactItem item)
                {
                    return item;
                });
        }

        public override List<BaseContactGroup> GetContactGroups()
        {
            return EnableGroups.ConvertAll<BaseContactGroup>(delegate(FaxContactGroup item)
            {
                return item;
            });
        }

        #endregion
    }
}
