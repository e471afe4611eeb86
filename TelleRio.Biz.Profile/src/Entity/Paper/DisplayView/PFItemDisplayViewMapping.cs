/*
 * Stores an item display view mapping as two family codes so that it can be written to XML, and
 * rebuilds the model mapping from those codes. FromItemDisplayViewMapping reduces each family
 * object to its Code. ToItemDisplayViewMapping does the reverse by looking each code up in the
 * ItemFamilyCollection and ItemDisplayViewFamilyCollection that the caller passes in. Those
 * collections must therefore be filled, and must contain the saved codes, before a mapping is
 * converted back.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using static TelleRio.Biz.Model.Item.ItemFamily;
using TelleRio.Biz.Model.Paper.DisplayView;
using static TelleRio.Biz.Model.Paper.DisplayView.ItemDisplayViewFamily;
using TelleRio.Biz.Model.Paper.Item;

namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView
{
    /// <summary>
    ///内容：PFItemDisplayViewMapping
    /// </summary>
    [XmlType(TypeName = "ItemDisplayViewMapping")]
    public class PFItemDisplayViewMapping
    {
        private string itemFamilyCode;
        [XmlElement]
        public string ItemFamilyCode
        {
            get { return itemFamilyCode; }
            set { itemFamilyCode = value; }
        }

        private string itemDisplayViewFamilyCode;
        [XmlElement]
        public string ItemDisplayViewFamilyCode
        {
            get { return itemDisplayViewFamilyCode; }
            set { itemDisplayViewFamilyCode = value; }
        }

        #region 转换
        /// <summary>
        /// 生成 PFItemDisplayViewMapping 实体
        /// </summary>
        /// <param name="itemDisplayViewMapping">ItemDisplayViewMapping</param>
        /// <returns></returns>
        public static PFItemDisplayViewMapping FromItemDisplayViewMapping(ItemDisplayViewMapping itemDisplayViewMapping)
        {
            // Debug.Assert only checks in debug builds; in a release build a null argument fails
            // at the member access below instead.
            Debug.Assert(itemDisplayViewMapping != null);

            // Both families must be non-null, since their Code is read with no check.
            return new PFItemDisplayViewMapping(
                itemDisplayViewMapping.ItemFamily.Code,
                itemDisplayViewMapping.ItemDisplayViewFamily.Code
               );
        }

        /// <summary>
        /// 生成 ItemDisplayViewMapping 数据集
        /// </summary>
        /// <param name="pfItemDisplayViewMapping">PFItemDisplayViewMapping</param>
        /// <param name="itemFamilies">ItemFamilyCollection</param>
        /// <param name="itemDisplayViewFamilies">ItemDisplayViewFamilyCollection</param>
        /// <returns></returns>
        public static ItemDisplayViewMapping ToItemDisplayViewMapping(PFItemDisplayViewMapping pfItemDisplayViewMapping, ItemFamilyCollection itemFamilies, ItemDisplayViewFamilyCollection itemDisplayViewFamilies)
        {
            Debug.Assert(pfItemDisplayViewMapping != null);

            // No check is made on the lookups, so the result for an unknown code is whatever
            // GetByCode returns.
            return new ItemDisplayViewMapping(
                itemFamilies.GetByCode(pfItemDisplayViewMapping.ItemFamilyCode),
                itemDisplayViewFamilies.GetByCode(pfItemDisplayViewMapping.ItemDisplayViewFamilyCode)
               );
        }
        #endregion
        
        #region 构造函数
        /// <summary>
        /// Parameterless constructor that XmlSerializer requires.
        /// </summary>
        public PFItemDisplayViewMapping()
        {
        }

        /// <summary>
        /// Assigns through the properties, which only store the values in their backing fields.
        /// </summary>
        public PFItemDisplayViewMapping(
            string itemFamilyCode,
            string itemDisplayViewFamilyCode
            )
        {
            this.ItemFamilyCode=itemFamilyCode;
            this.ItemDisplayViewFamilyCode=itemDisplayViewFamilyCode;
        }
        #endregion
    }
}
