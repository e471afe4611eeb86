/*
 * Keeps a page display view mapping as a page family code and a page display view family code, the
 * form written to XML, and converts it to and from the model PageDisplayViewMapping. Going to XML
 * keeps only each family's Code. Going back resolves each code with GetByCode on the
 * PageFamilyCollection and PageDisplayViewFamilyCollection the caller provides, so both
 * collections must already hold the families named by the saved codes.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.DisplayView;
using static TelleRio.Biz.Model.Paper.DisplayView.PageDisplayViewFamily;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;

namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView
{
    /// <summary>
    ///内容：PFPageDisplayViewMapping
    /// </summary>
    [XmlType(TypeName = "PageDisplayViewMapping")]
    public class PFPageDisplayViewMapping
    {
        private string pageFamilyCode;
        [XmlElement]
        public string PageFamilyCode
        {
            get { return pageFamilyCode; }
            set { pageFamilyCode = value; }
        }

        private string pageDisplayViewFamilyCode;
        [XmlElement]
        public string PageDisplayViewFamilyCode
        {
            get { return pageDisplayViewFamilyCode; }
            set { pageDisplayViewFamilyCode = value; }
        }

        #region 转换
        /// <summary>
        /// 生成 PFPageDisplayViewMapping 实体
        /// </summary>
        /// <param name="pageDisplayViewMapping">PageDisplayViewMapping</param>
        /// <returns></returns>
        public static PFPageDisplayViewMapping FromPageDisplayViewMapping(PageDisplayViewMapping pageDisplayViewMapping)
        {
            // This assertion is compiled out of release builds, where a null argument would fail
            // on the property access below.
            Debug.Assert(pageDisplayViewMapping != null);

            // Reads Code straight from both families, so neither may be null.
            return new PFPageDisplayViewMapping(
                pageDisplayViewMapping.PageFamily.Code,
                pageDisplayViewMapping.PageDisplayViewFamily.Code
               );
        }

        /// <summary>
        /// 生成 PageDisplayViewMapping 数据集
        /// </summary>
        /// <param name="pfPageDisplayViewMapping">PFPageDisplayViewMapping</param>
        /// <param name="pageFamilies">PageFamilyCollection</param>
        /// <param name="pageDisplayViewFamilies">PageDisplayViewFamilyCollection</param>
        /// <returns></returns>
        public static PageDisplayViewMapping ToPageDisplayViewMapping(PFPageDisplayViewMapping pfPageDisplayViewMapping, PageFamilyCollection pageFamilies, PageDisplayViewFamilyCollection pageDisplayViewFamilies)
        {
            Debug.Assert(pfPageDisplayViewMapping != null);

            // Lookups are not checked here; a code missing from its collection yields whatever
            // GetByCode returns for it.
            return new PageDisplayViewMapping(
                pageFamilies.GetByCode(pfPageDisplayViewMapping.PageFamilyCode),
                pageDisplayViewFamilies.GetByCode(pfPageDisplayViewMapping.PageDisplayViewFamilyCode)
               );
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// XmlSerializer creates instances through this public parameterless constructor.
        /// </summary>
        public PFPageDisplayViewMapping()
        {
        }

        /// <summary>
        /// Used by FromPageDisplayViewMapping; the property setters just store the codes.
        /// </summary>
        public PFPageDisplayViewMapping(
            string pageFamilyCode,
            string pageDisplayViewFamilyCode
            )
        {
            this.PageFamilyCode = pageFamilyCode;
            this.PageDisplayViewFamilyCode = pageDisplayViewFamilyCode;
        }
        #endregion
    }
}
