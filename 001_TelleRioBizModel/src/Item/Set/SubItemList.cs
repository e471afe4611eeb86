using System;
using System.Collections.Generic;
using System.Collections;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item.Set
{
    public class SubItemList : List<Paper.Item.SubItem>, ISubItemCollection
    {
        public SubItemList(): base() { }
        public SubItemList(IEnumerable<Paper.Item.SubItem> collection)
            : base(collection) { }

        #region ISubItemCollection 成员

        public bool ContainsSubItem(Paper.Item.SubItem obj) {
            return this.Exists(subItem => subItem.SID.Equals(obj.SID));
        }

        public IEnumerable<Paper.Item.SubItem> EnumSubItems() {
            return this;
        }

        public int GetSubItemCount() {
            return this.Count;
        }

        public Paper.Item.SubItem GetSubItemByIndex(int index) {
            return this[index];
        }

        public Paper.Item.SubItem GetSubItemBySID(string subItemSID) {
            return Find(subItem => Identifier.EqualSID(subItem.SID, subItemSID));
        }

        public SubItemList GetSubItemsByItemViewSeq(int itemViewSeq) {
            SubItemList subItemList = new SubItemList();
            foreach (Paper.Item.SubItem subItem in this) {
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
