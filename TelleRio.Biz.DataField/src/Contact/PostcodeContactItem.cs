/*
 * A contact item whose description is its Number string, optionally tied to a PostcodeContactGroup
 * that GetContactGroup returns as the base type. The one-argument constructor leaves the group
 * null, so GetContactGroup returns null for such items. The two-argument constructor chains to it
 * and then sets the group.
 */
namespace TelleRio.Biz.DataField.Contact
{
    /// <summary>
    /// 邮编联系人项
    /// </summary>
    public class PostcodeContactItem : BaseContactItem
    {
        private string _number;
        private PostcodeContactGroup _contactGroup;

        /// <summary>
        /// 联系人组中的值唯一标识符
        /// </summary>
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }
        /// <summary>
        /// 联系人组
        /// </summary>
        public PostcodeContactGroup ContactGroup
        {
            get { return _contactGroup; }
            set { _contactGroup = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="number"></param>
        public PostcodeContactItem(string number)
        {
            Number = number;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="number"></param>
        /// <param name="contactGroup"></param>
        public PostcodeContactItem(string number, PostcodeContactGroup contactGroup)
            : this(number)
        {
            ContactGroup = contactGroup;
        }

        #region PostcodeContactItem成员

        public override BaseContactGroup GetContactGroup()
        {
            return ContactGroup;
        }

        public override string GetDesc()
        {
            // Returns the number exactly as given, without formatting; a null number yields null.
            return Number;
        }

        #endregion
    }
}
