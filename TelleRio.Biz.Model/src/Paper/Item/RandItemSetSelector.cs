/*
 * Item-set selector that picks one item at random, each index equally likely, from the set it is
 * given. It identifies itself through a static family built from the type's full name and assembly
 * name. It holds no settings, so LoadFromString ignores its input and SaveToString returns an
 * empty string.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Item
{
    public class RandItemSetSelector : IItemSetSelector
    {
        #region 固有Family属性
        private static ItemSetSelectorFamily _family;
        /// <summary>
        /// 获得选题器家族。
        /// </summary>
        public static ItemSetSelectorFamily Family
        {
            get { return _family; }
            private set { _family = value; }
        }

        /// <summary>
        /// Runs once before the type is first used, so every instance reports the same family
        /// object.
        /// </summary>
        static RandItemSetSelector()
        {
            Family = new ItemSetSelectorFamily(
                typeof(RandItemSetSelector).FullName,
                typeof(RandItemSetSelector).Assembly.GetName().Name);
        }
        #endregion

        public TelleRio.Biz.Model.Item.Item SelectItem(IItemSet itemSet)
        {
            // A null or empty set yields null instead of an exception.
            if (itemSet == null || itemSet.IsEmpty())
            {
                return null;
            }

            Random rdm = new Random();
            // Next(n) returns 0 to n-1, so a set of 5 items gives an index from 0 through 4.
            int randIndex = rdm.Next(itemSet.GetItemCount());

            return itemSet.GetItemByIndex(randIndex);
        }

        #region IItemSetSelector 成员
        public ItemSetSelectorFamily GetFamily()
        {
            return Family;
        }

        public void LoadFromString(string s)
        {
            return;
        }

        public string SaveToString()
        {
            return string.Empty;
        }
        #endregion
    }
}
