/*
 * Fax entry holding a number and an optional fax group, with GetDesc returning the number and
 * GetContactGroup the group. Also declares the abstract group base, whose fax subtype stores the
 * name that GetName returns.
 */
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class FaxContactItem : BaseContactItem
    {
        public string Number { get; set; }
        public FaxContactGroup ContactGroup { get; set; }

        /// <summary>
        /// This constructor leaves the group null, so GetContactGroup returns null for such an
        /// entry.
        /// </summary>
        public FaxContactItem(string number)
        {
            Number = number;
        }

        public FaxContactItem(string number, FaxContactGroup contactGroup)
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

    public abstract class BaseContactGroup
    {
        public abstract string GetName();
    }

    public abstract class FaxContactGroup : BaseContactGroup
    {
        public string Name { get; set; }

        public FaxContactGroup(string name)
        {
            Name = name;
        }

        public override string GetName()
        {
            return Name;
        }
    }
}
