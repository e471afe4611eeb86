/*
 * Serializable page block that places one item on a page: a polymorphic item reference converted
 * through PFItemReferBase, plus an integer view sequence number copied as it is. Each conversion
 * creates a new target and fills both fields.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Biz.Profile.Entity.Item;

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
    [XmlType(TypeName = "PageItemBlock")]
    public class PFPageItemBlock
    {
        [XmlElement]
        public PFItemReferBase ItemRefer;
        /// <summary>
        /// Written as an element rather than an attribute; when the element is absent from the XML
        /// the field stays at the int default of 0.
        /// </summary>
        [XmlElement]
        public int ItemViewSeq;

        /// <summary>
        /// 构造
        /// </summary>
        public PFPageItemBlock() { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="itemRefer">PFItemReferBase对象</param>
        /// <param name="itemViewSeq">题目视图序号</param>
        public PFPageItemBlock(PFItemReferBase itemRefer, int itemViewSeq) : this()
        {
            ItemRefer = itemRefer;
            ItemViewSeq = itemViewSeq;
        }

        /// <summary>
        /// 由PageItemBlock建立PFPageItemBlock对象
        /// </summary>
        /// <param name="pageItemBlock">PageItemBlock</param>
        /// <returns>PFPageItemBlock</returns>
        public static PFPageItemBlock FromPageItemBlock(PageItemBlock pageItemBlock)
        {
            // The parameterless constructor is used here and by XmlSerializer, which needs one to
            // read the class back.
            var pfPageItemBlock = new PFPageItemBlock();

            pfPageItemBlock.ItemRefer = PFItemReferBase.FromItemRefer(pageItemBlock.ItemRefer);

            pfPageItemBlock.ItemViewSeq = pageItemBlock.ItemViewSeq;

            return pfPageItemBlock;
        }

        /// <summary>
        /// 由PFPageItemBlock建立PageItemBlock对象
        /// </summary>
        /// <param name="pfPageItemBlock">PFPageItemBlock</param>
        /// <returns>PageItemBlock对象</returns>
        public static PageItemBlock ToPageItemBlock(PFPageItemBlock pfPageItemBlock)
        {
            var pageItemBlock = new PageItemBlock();

            // How a null ItemRefer is handled is left to PFItemReferBase.ToItemRefer.
            pageItemBlock.ItemRefer = PFItemReferBase.ToItemRefer(pfPageItemBlock.ItemRefer);

            pageItemBlock.ItemViewSeq = pfPageItemBlock.ItemViewSeq;

            return pageItemBlock;
        }
    }
}
