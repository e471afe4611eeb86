/*
 * Maps an item family to the display view families that can show it, all of them or the one with
 * a given view sequence. XsltItemDisplayViewFactory reads the mapper from XsltDisplayViewContext.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.DisplayView;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt
{
    public interface IItemDisplayViewMapper
    {
        IEnumerable<ItemDisplayViewFamily> LookupItemDisplayViewFamiliesByItemFamily(ItemFamily itemFamily);
        ItemDisplayViewFamily LookupItemDisplayViewFamilyByItemFamily(ItemFamily itemFamily, int viewSeq);
    }
}
