/*
 * A list of SubItem objects that also acts as an ISubItemCollection. On top of List<SubItem> it
 * adds lookup by SID and filtering by ItemViewSeq. The interface members read the list itself, so
 * items added through ordinary List methods show up in them at once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item.Set
{
    public class SubItemList : List<SubItem>, ISubItemCollection
    {
        public SubItemList(): base() { }
        public SubItemList(IEnumerable<SubItem> collection)
            : base(collection) { }

        #region ISubItemCollection 成员

        /// <summary>
        /// Compares each element's SID with obj.SID. A null obj therefore throws, unless the list
        /// is empty. GetSubItemBySID below compares through Identifier.EqualSID instead.
        /// </summary>
        public bool ContainsSubItem(SubItem obj) {
            return this.Exists(subItem => subItem.SID.Equals(obj.SID));
        }

        public IEnumerable<SubItem> EnumSubItems() {
            return this;
        }

        public int GetSubItemCount() {
            return this.Count;
        }

        public SubItem GetSubItemByIndex(int index) {
            return this[index];
        }

        public SubItem GetSubItemBySID(string subItemSID) {
            // Find returns null when no sub-item matches.
            return Find(subItem => Identifier.EqualSID(subItem.SID, subItemSID));
        }

        /// <summary>
        /// Builds a new list in the original order. The sub-items are shared with this list, not
        /// copied. No match gives an empty list.
        /// </summary>
        public SubItemList GetSubItemsByItemViewSeq(int itemViewSeq) {
            SubItemList subItemList = new SubItemList();
            foreach (SubItem subItem in this) {
                if (subItem.ItemViewSeq == itemViewSeq) {
                    subItemList.Add(subItem);
                }
            }
            return subItemList;
        }

        public bool IsEmpty() {
            return Count == 0;
        }

        #endregion
    }   
}
