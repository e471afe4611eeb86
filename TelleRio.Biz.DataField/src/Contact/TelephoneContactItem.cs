/*
 * Telephone entry holding a number and an optional telephone group, with GetDesc returning the
 * number and GetContactGroup the group. The abstract group type stores a name that GetName
 * returns.
 */
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class TelephoneContactItem : BaseContactItem
    {
        public string Number { get; set; }
        public TelephoneContactGroup ContactGroup { get; set; }

        /// <summary>
        /// This constructor leaves the group null, so GetContactGroup then returns null.
        /// </summary>
        public TelephoneContactItem(string number)
        {
            Number = number;
        }

        public TelephoneContactItem(string number, TelephoneContactGroup contactGroup)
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

    public abstract class TelephoneContactGroup : BaseContactGroup
    {
        public string Name { get; set; }

        public TelephoneContactGroup(string name)
        {
            Name = name;
        }

        public override string GetName()
        {
            return Name;
        }
    }
}
