/*
 * Wraps a business Item for review, reading its SID and code straight from the wrapped item, and
 * defines a plain list type for collections of these wrappers.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class RVItem
    {
        public Item Item;

        public RVItem(Item item)
        {
            this.Item = item;
        }

        /// <summary>
        /// Reads from the wrapped item on each call, so a null Item throws here.
        /// </summary>
        public string GetSID()
        {
            return Item.SID;
        }

        public string GetCode()
        {
            return Item.Code;
        }
    }

    public class RVItemList : List<RVItem>
    {
        public RVItemList()
        {
        }
    }
}
