using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Item
{
    /// <summary>
    /// 題組結構集合基底類別。
    /// </summary>
    public abstract class ItemStructCollectionBase : IItemStructCollection, IEnumerable<ItemStruct>
    {
        #region IItemStructCollection 成員
        /// <summary>
        /// 將題組結構加入集合。
        /// </summary>
        /// <param name="itemStruct">題組結構。</param>
        public abstract void AddItemStruct(ItemStruct itemStruct);

        /// <summary>
        /// 列舉所有題組結構。
        /// </summary>
        /// <returns>題組結構列舉物件。</returns>
        public abstract IEnumerable<ItemStruct> EnumItemStructs();

        /// <summary>
        /// 取得題組結構數目。
        /// </summary>
        /// <returns>題組結構數目。</returns>
        public abstract int GetItemStructCount();
        
        /// <summary>
        /// 取得題組結構的識別碼集合。
        /// </summary>
        /// <returns>題組結構的識別碼集合。</returns>
        public abstract IdentifierList GetItemStructSIDs();

        /// <summary>
        /// 透過題組結構識別碼查出其座落索引。
        /// </summary>
        /// <param name="itemStructSID">題組結構的識別碼。</param>
        /// <returns>題組結構座落的索引(從0起始)。</returns>
        public abstract int GetIndexByItemStructSID(string itemStructSID);
        
        /// <summary> 
        /// 判斷指定的題組結構目前是否存在。 
        /// </summary>
        /// <param name="itemStruct">題組結構物件。</param>
        /// <returns>是否存在。</returns>
        public virtual bool ContainsItemStruct(ItemStruct itemStruct)
        {
            // A null group is passed on as a null identifier, so the string overload decides the
            // result for it too.
            return ContainsItemStruct(itemStruct == null ? null : itemStruct.SID);
        }

        /// <summary>
        /// 透過題組結構識別碼判斷目前是否存在。
        /// </summary>
        /// <param name="itemStructSID">題組結構識別碼。</param>
        /// <returns>是否存在。</returns>
        public virtual bool ContainsItemStruct(string itemStructSID)
        {
            // Membership rests entirely on the lookup returning null for an identifier that is not
            // in the collection. Derived classes must keep that contract.
            return GetItemStructBySID(itemStructSID) != null;
        }

        /// <summary>
        /// 透過題組結構識別碼取得其結構物件。
        /// </summary>
        /// <param name="itemStructSID">題組結構的識別碼。</param>
        /// <returns>題組結構物件。</returns>
        public abstract ItemStruct GetItemStructBySID(string itemStructSID);

        /// <summary>
        /// 透過索引取得題組結構物件。
        /// </summary>
        /// <param name="index">索引。</param>
        /// <returns>題組結構物件。</returns>
        public abstract ItemStruct GetItemStructByIndex(int index);
        
        #endregion

        #region 衍生方法
        /// <summary>
        /// 取得下一個題組結構物件。如不存在則傳回 null 值。
        /// </summary>
        /// <param name="itemStruct">目前的題組結構。</param>
        /// <returns>題組結構物件。</returns>
        public virtual ItemStruct GetNextItemStruct(ItemStruct itemStruct)
        {
            // A null group becomes a null identifier, which the string overload treats as having
            // no current position.
            return GetNextItemStruct(itemStruct == null ? null : itemStruct.SID);
        }

        /// <summary>
        /// 取得下一個題組結構物件。如不存在則傳回 null 值。
        /// </summary>
        /// <param name="itemStructSID">目前的題組結構識別碼。</param>
        /// <returns>題組結構物件。</returns>
        public virtual ItemStruct GetNextItemStruct(string itemStructSID)
        {
            // An empty identifier means no current position, so "next" is the first group. An
            // empty collection yields null.
            if (Identifier.IsEmpty(itemStructSID))
            {                
                return GetItemStructCount() > 0 ? GetItemStructByIndex(0) : null;
            }
            int currIndex = GetIndexByItemStructSID(itemStructSID);
            // The lookup receives the next index; the last group has none and yields null.
            return (Index.OutOfRangeWithCount(currIndex, GetItemStructCount()) || Index.OutOfRangeWithCount(currIndex + 1, GetItemStructCount())) ?
                null : GetItemStructByIndex(++currIndex);
        }

        /// <summary>
        /// 取得上一個題組結構物件。如不存在則傳回 null 值。
        /// </summary>
        /// <param name="itemStruct">目前的題組結構。</param>
        /// <returns>題組結構物件。</returns>
        public virtual ItemStruct GetPriorItemStruct(ItemStruct itemStruct)
        {
            // A null group is passed on as a null identifier to the string overload.
            return GetPriorItemStruct(itemStruct == null ? null : itemStruct.SID);
        }

        /// <summary>
        /// 取得上一個題組結構物件。如不存在則傳回 null 值。
        /// </summary>
        /// <param name="itemStructSID">目前的題組結構識別碼。</param>
        /// <returns>題組結構物件。</returns>
        public virtual ItemStruct GetPriorItemStruct(string itemStructSID)
        {
            // Unlike the next-group overload, an empty identifier gets no special case here. It
            // goes straight to the index lookup.
            int currIndex = GetIndexByItemStructSID(itemStructSID);
            // The prefix decrement makes the lookup take the index before the current one. For
            // example, index 3 asks for index 2.
            return (Index.IsMinOrEmpty(currIndex)) ? null : GetItemStructByIndex(--currIndex);
        }

        /// <summary>
        /// 判斷指定的題組結構是否為集合中的第一個。
        /// </summary>
        /// <param name="itemStruct">題組結構物件。</param>
        /// <returns>是否為第一個。</returns>
        public virtual bool IsFirstItemStruct(ItemStruct itemStruct)
        {
            // A null group becomes a null identifier before the comparison.
            return IsFirstItemStruct(itemStruct == null ? null : itemStruct.SID);
        }

        /// <summary>
        /// 判斷指定的題組結構是否為集合中的第一個。
        /// </summary>
        /// <param name="itemStructSID">題組結構識別碼。</param>
        /// <returns>是否為第一個。</returns>
        public virtual bool IsFirstItemStruct(string itemStructSID)
        {
            // The count check keeps index 0 from being requested on an empty collection, which
            // then answers false. The identifiers are compared as strings with ==, which is
            // case-sensitive and ordinal.
            return GetItemStructCount() > 0 && GetItemStructByIndex(0).SID == itemStructSID;
        }

        /// <summary>
        /// 判斷指定的題組結構是否為集合中的最後一個。
        /// </summary>
        /// <param name="itemStruct">題組結構物件。</param>
        /// <returns>是否為最後一個。</returns>
        public virtual bool IsLastItemStruct(ItemStruct itemStruct)
        {
            // A null group becomes a null identifier before the comparison.
            return IsLastItemStruct(itemStruct == null ? null : itemStruct.SID);
        }

        /// <summary>
        /// 判斷指定的題組結構是否為集合中的最後一個。
        /// </summary>
        /// <param name="itemStructSID">題組結構識別碼。</param>
        /// <returns>是否為最後一個。</returns>
        public virtual bool IsLastItemStruct(string itemStructSID)
        {
            // The last index is count minus one. For example, 5 groups put the last at index 4.
            // The count is queried twice, so it must not change between the calls.
            return GetItemStructCount() > 0 && GetItemStructByIndex(GetItemStructCount() - 1).SID == itemStructSID;
        }
        #endregion

        #region IEnumerable<ItemStruct> 成員
        /// <summary>
        /// 取得列舉值。
        /// </summary>
        /// <returns>列舉值。</returns>
        public IEnumerator<ItemStruct> GetEnumerator()
        {
            // Each call asks the derived class for a new sequence, so enumeration reflects the
            // collection's state at that moment.
            return EnumItemStructs().GetEnumerator();
        }
        #endregion

        #region IEnumerable 成員
        /// <summary>
        /// 取得列舉值。
        /// </summary>
        /// <returns>列舉值。</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the generic one, so both kinds of enumeration see
            // the same sequence.
            return GetEnumerator();
        }
        #endregion
    }
}
