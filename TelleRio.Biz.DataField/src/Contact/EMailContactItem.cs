/*
 * E-mail entry whose Number holds the address text and whose group is optional, with GetDesc
 * returning that text and GetContactGroup the group. The abstract group type stores a name that
 * GetName returns.
 */
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class EMailContactItem : BaseContactItem
    {
        public string Number { get; set; }
        public EMailContactGroup ContactGroup { get; set; }

        /// <summary>
        /// This constructor leaves the group null, so GetContactGroup then returns null.
        /// </summary>
        public EMailContactItem(string number)
        {
            Number = number;
        }

        public EMailContactItem(string number, EMailContactGroup contactGroup)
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

    public abstract class EMailContactGroup : BaseContactGroup
    {
        public string Name { get; set; }

        public EMailContactGroup(string name)
        {
            Name = name;
        }

        public override string GetName()
        {
            return Name;
        }
    }
}
