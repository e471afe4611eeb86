/*
 * Mobile entry holding a number and an optional mobile group, with GetDesc returning the number
 * and GetContactGroup the group. The abstract group type stores a name that GetName returns.
 */
using TelleRio.Biz;

namespace TelleRio.Biz.DataField.Contact
{
    public class MobileContactItem : BaseContactItem
    {
        public string Number { get; set; }
        public MobileContactGroup ContactGroup { get; set; }

        /// <summary>
        /// This constructor leaves the group null, so GetContactGroup then returns null.
        /// </summary>
        public MobileContactItem(string number)
        {
            Number = number;
        }

        public MobileContactItem(string number, MobileContactGroup contactGroup)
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

    public abstract class MobileContactGroup : BaseContactGroup
    {
        public string Name { get; set; }

        public MobileContactGroup(string name)
        {
            Name = name;
        }

        public override string GetName()
        {
            return Name;
        }
    }
}
