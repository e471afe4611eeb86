/*
 * Serves postcode contact items and one shared list of postcode contact groups through the
 * BaseContact interface. The static constructor creates the group list once, and every instance
 * shares it. Each instance's item list can be set only by a subclass, through the protected
 * setter. Both getters copy the typed lists into new lists of the base types.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.DataField.Contact
{
    /// <summary>
    /// 邮编联系人
    /// </summary>
    public class PostcodeContact : BaseContact
    {
        /// <summary>
        /// Static, so a group added through EnableGroups is visible from every instance.
        /// </summary>
        private static List<PostcodeContactGroup> _enableGroups;
        private List<PostcodeContactItem> _contactItems;

        /// <summary>
        /// 封闭的联系人组集合
        /// </summary>
        public static List<PostcodeContactGroup> EnableGroups
        {
            get { return PostcodeContact._enableGroups; }
            private set { PostcodeContact._enableGroups = value; }
        }
        /// <summary>
        /// 联系人项集合
        /// </summary>
        public List<PostcodeContactItem> ContactItems
        {
            get { return _contactItems; }
            protected set { _contactItems = value; }
        }

        /// <summary>
        /// 混构
        /// </summary>
        static PostcodeContact()
        {
            PostcodeContact.EnableGroups = new List<PostcodeContactGroup>();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PostcodeContact()
        {
        }

        #region BaseContact成员

        public override List<BaseContactItem> GetContactItems()
        {
            // Nothing in this class assigns ContactItems, so a subclass must set it first; while
            // it is null, the list is empty.
            return (ContactItems ?? new List<PostcodeContactItem>()).ConvertAll<BaseContactItem>(delegate(PostcodeContactItem item)
            {
                return item;
            });
        }

        public override List<BaseContactGroup> GetContactGroups()
        {
            // The returned list is new, so adding to it leaves EnableGroups unchanged, but the
            // group objects inside are shared.
            return EnableGroups.ConvertAll<BaseContactGroup>(delegate(PostcodeContactGroup item)
            {
                return item;
            });
        }

        #endregion
    }
}
