/*
 * An item source that reads items from an Xslt paper package directory, optionally placed behind a
 * prior source. GetItemBySID asks the prior source first and returns its item when that item is
 * non-null. Otherwise it deserializes the item's data file from the package directory. When the
 * family collection knows the item's family code, it then attaches that family.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Item.Utils;
using static TelleRio.Biz.Model.Item.ItemFamily;

namespace TelleRio.SubSystem.CBT.Model.Paper.Item.Xslt
{
    using Item = TelleRio.Biz.Model.Item.Item;

    /// <summary>
    /// 从Xslt试卷包目录读取题目：题目文件夹中的数据文件（Item.xml）反序列化为题目，
    /// 题型取自试卷的题型族。给出优先来源时，先从该来源取题。
    /// </summary>
    public class XsltPaperItemFactory : IItemSource
    {
        private ItemFamilyCollection itemFamilies;
        private ITestingPaperPackageDirectory paperPackageDirectory;
        private IItemSource priorItemSource;

        public XsltPaperItemFactory(ItemFamilyCollection itemFamilies, ITestingPaperPackageDirectory paperPackageDirectory, IItemSource priorItemSource)
        {
            this.itemFamilies = itemFamilies;
            this.paperPackageDirectory = paperPackageDirectory;
            this.priorItemSource = priorItemSource;
        }

        public Item GetItemBySID(string itemSID)
        {
            Item item = (priorItemSource == null) ? null : priorItemSource.GetItemBySID(itemSID);
            if (item != null)
            {
                return item;
            }
            item = new ItemSerializer().DeSerialize(paperPackageDirectory.GetXsltTestingItemPackageDirectory(itemSID).ReadDataFile());
            // An unknown family code or a null collection leaves Family as deserialized instead of
            // failing.
            if (itemFamilies != null && itemFamilies.ContainsByCode(item.FamilyCode))
            {
                item.Family = itemFamilies.GetByCode(item.FamilyCode);
            }
            return item;
        }
    }
}
