/*
 * Renders one attribute value as a standalone HTML page and writes it to a temporary file.
 * GetHtmlText uses the value's SaveValueObjectToString text as the body and builds the head from
 * the link resource provider. GetTempAttrValDisplayViewFilePath writes that page to the path the
 * file provider gives for the attribute-value view name. The providers are read from
 * XsltDisplayViewContext.Current at each call, so they must be assigned there first, and replacing
 * them affects the next call.
 */
using System; 
using System.Diagnostics;
using System.IO;

using TelleRio.Biz.Model.Item.Resource;
using TelleRio.Biz.Model.Resource;
using TelleRio.SubSystem.CBT.Model.Attribute.Value;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Attribute
{
    public class HtmlAttrValDisplayView
    {
        /// <summary>
        /// Set once by the constructor and read again at each GetHtmlText call.
        /// </summary>
        IAttributeValue attributeValue;

        public HtmlAttrValDisplayView(IAttributeValue attributeValue)
        {
            this.attributeValue = attributeValue;
        }

        /// <summary>
        /// 获取有效的Html文件链接资源定位器对象
        /// </summary>
        /// <returns>返回有效的Html文件链接资源定位器对象</returns>
        protected IHtmlDisplayViewLinkResourceProvider GetValidDisplayViewLinkResourceProvider()
        {
            // Debug.Assert only fires in debug builds; in release a null provider is returned, and
            // the first member call on it throws.
            Debug.Assert(XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewLinkResourceProvider;
        }

        /// <summary>
        /// 获取有效的XSLT展示视图引用资源定位器对象
        /// </summary>
        /// <returns>返回有效的XSLT展示视图引用资源定位器对象</returns>
        protected IXsltDisplayViewReferenceResourceProvider GetValidDisplayViewReferenceResourceProvider()
        {
            Debug.Assert(XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewReferenceResourceProvider;
        }

        /// <summary>
        /// 获取有效的XSLT展示视图文件定位器对象
        /// </summary>
        /// <returns>返回有效的XSLT展示视图文件定位器对象</returns>
        protected IXsltDisplayViewFileProvider GetValidDisplayViewFileProvider()
        {
            Debug.Assert(XsltDisplayViewContext.Current.DisplayViewFileProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewFileProvider;
        }

        /// <summary>
        /// The serialized value is placed inside the body as is, without HTML encoding, so it must
        /// already be valid markup or plain text.
        /// </summary>
        public string GetHtmlText()
        {
            // 生成Html内容主体文本内容
            string bodyText = HtmlDisplayViewHtmlBuilder.BuildHtmlBodyText(attributeValue.SaveValueObjectToString());

            // 生成Html内容头部文本
            string headText = HtmlDisplayViewHtmlBuilder.BuildHtmlHeadText(GetValidDisplayViewLinkResourceProvider());

            return HtmlDisplayViewHtmlBuilder.BuildHtmlText(headText, bodyText);
        }

        public string GetResSIDResPathTableText()
        {
            return XsltReferenceResourceBlock.BuildResSIDResPathTableText(GetValidDisplayViewReferenceResourceProvider().GetPageReferenceResources(null));
        }

        public string GetTempAttrValDisplayViewFilePath()
        {
            string tempAttrValDisplayViewFilePath = GetValidDisplayViewFileProvider().GetTempAttrValDisplayViewFilePath(XsltDisplayViewContext.DISPLAY_VIEW_NAME_ATTRVAL);

            // 生成试卷试题展示视图内容
            string attrValDisplayViewContent = this.GetHtmlText();

            // The HTML is built before the old file is deleted, so an error while building leaves
            // the previous file in place.
            if (File.Exists(tempAttrValDisplayViewFilePath))
                File.Delete(tempAttrValDisplayViewFilePath);

            // 保存指定的试卷试题展示视图内容到指定的文件路径中
            FileHelper.WriteText(tempAttrValDisplayViewFilePath, attrValDisplayViewContent);

            return tempAttrValDisplayViewFilePath;
        }

    }
}
