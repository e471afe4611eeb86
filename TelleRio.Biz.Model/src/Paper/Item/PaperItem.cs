/*
 * Holds a paper's collection of item families. The constructor creates an empty collection and the
 * setter is protected, so outside code adds to that collection rather than replacing it.
 */
namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 试卷对于项目的引用
    /// </summary>
    public class PaperItem
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public PaperItem()
        {
            ItemFamilies = new Biz.Model.Item.ItemFamily.ItemFamilyCollection();
        }

        private Biz.Model.Item.ItemFamily.ItemFamilyCollection itemFamilies;

        /// <summary>
        /// 此试卷所有项目组的集合
        /// </summary>
        public Biz.Model.Item.ItemFamily.ItemFamilyCollection ItemFamilies
        {
            get { return itemFamilies; }
            protected set { itemFamilies = value; }
        }
    }
}
