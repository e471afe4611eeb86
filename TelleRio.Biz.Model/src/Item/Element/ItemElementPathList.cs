/*
 * A plain list of item element paths with a helper that reports whether it holds none.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item.Element
{
    public class ItemElementPathList : List<ItemElementPath>
    {

        public ItemElementPathList()
        {

        }

        public bool IsEmpty()
        {
            return (this.Count == 0);
        }
    }
}
