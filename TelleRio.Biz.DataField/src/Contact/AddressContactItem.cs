/*
 * Address entry whose Number holds the address text and whose group is optional, with GetDesc
 * returning that text and GetContactGroup the group. The abstract group type stores a name that
 * GetName returns.
 */
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class AddressContactItem : BaseContactItem
    {
        public string Number { get; set; }
        public AddressContactGroup ContactGroup { get; set; }

        /// <summary>
        /// This constructor leaves the group null, so GetContactGroup then returns null.
        /// </summary>
        public AddressContactItem(string number)
        {
            Number = number;
        }

        public AddressContactItem(string number, AddressContactGroup contactGroup)
            : this(number)
        {
            ContactGroup = contactGroup;
        }

        #region ContactItem 成员

        public override BaseContactGroup GetContactGroup()
        {
            return ContactGroup;
        }

        public override string GetDesc()
        {
            return Number;
        }

        #endregion
    }

    public abstract class AddressContactGroup : BaseContactGroup
    {
        public string Name { get; set; }

        public AddressContactGroup(string name)
        {
            Name = name;
        }

        public override string GetName()
        {
            return Name;
        }
    }
}
