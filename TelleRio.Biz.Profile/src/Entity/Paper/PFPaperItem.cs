/*
 * Serializable reference to one item on a paper; it stores only the item's SID and family code as
 * XML attributes, and the item content itself is not saved.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Source;

namespace TelleRio.Biz.Profile.Entity.Paper
{
    [XmlType(TypeName = "PaperItem")] 
    public class PFPaperItem
    {
        /// <summary>
        /// 题目SID
        /// </summary>
        [XmlAttribute]
        public string SID;

        /// <summary>
        /// 题目家族码
        /// </summary>
        [XmlAttribute]
        public string FamilyCode;

        /// <summary>
        /// 构造
        /// </summary>
        public PFPaperItem() { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="sid">题目SID</param>
        /// <param name="familyCode">题目家族码</param>
        public PFPaperItem(string sid, string familyCode) : this()
        {
            SID = sid;
            FamilyCode = familyCode;
        }

        public static PFPaperItem MakeFromItem(TelleRio.Biz.Model.Item.Item item)
        {
            return new PFPaperItem(item.GetContractSID(), item.FamilyCode);
        }

        public static TelleRio.Biz.Model.Item.Item MakeToItem(PFPaperItem pfPaperItem, IItemSource itemSource)
        {
            // Only the SID is used for the lookup; FamilyCode is read from the XML but plays no
            // part in resolving the item, and the result is whatever the item source returns for
            // that SID.
            return itemSource.GetItemBySID(pfPaperItem.SID);
        }
    }
}
