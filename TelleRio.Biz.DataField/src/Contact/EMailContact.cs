/*
 * E-mail contact that keeps its entries per instance and its allowed groups in one static list
 * shared by all e-mail contacts, and gives both out as base-typed lists.
 */
using System.Collections.Generic;
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class EMailContact : BaseContact
    {
        public static List<EMailContactGroup> EnableGroups { get; private set; }
        public List<EMailContactItem> ContactItems { get; protected set; }

        static EMailContact()
        {
            EnableGroups = new List<EMailContactGroup>();
        }

        #region Contact 成员

        /// <summary>
        /// Returns a new list, so edits to it leave ContactItems unchanged; ContactItems stays null
        /// until a derived class sets it, and until then the list is empty.
        /// </summary>
        public override List<BaseContactItem> GetContactItems()
        {
            return (ContactItems ?? new List<EMailContactItem>()).ConvertAll<BaseContactItem>(delegate(EMailContactItem item)
            {
                return item;
            });
        }

        public override List<BaseContactGroup> GetContactGroups()
        {
            return EnableGroups.ConvertAll<BaseContactGroup>(delegate(EMailContactGroup item)
            {
                return item;
            });
        }

        #endregion
    }
}
