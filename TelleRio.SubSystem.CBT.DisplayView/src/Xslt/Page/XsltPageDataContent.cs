/*
 * Builds the XML data file for a page. AddSection creates a Section element carrying a SID
 * attribute, AddItem appends item XML text into the Section with the matching SID, and GetContent
 * serializes the document. Sections are appended directly to the document, and an XmlDocument
 * allows only one element at the top level, so a second AddSection call throws
 * InvalidOperationException. AddSection must therefore run once before any AddItem or GetContent.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;

using System.Xml;

using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Page
{
    /// <summary>
    /// 试题页面数据内容的类，主要用于进行描述试题页面数据的内容生成定义。
    /// </summary>
    public class XsltPageDataContent
    {
        /// <summary>
        /// This is used both as the element name and as the XPath; evaluated from the document
        /// node, "Section" selects the top-level element of that name.
        /// </summary>
        private const string NODE_XPATH_SECTION = "Section";
        private const string NODE_ATTR_NAME_SECTION_SID = "SID";

        /// <summary>
        /// 文件标题常量
        /// </summary>
        public const string FILE_TITLE = "Page";
        /// <summary>
        /// 文件名定义常量
        /// </summary>
        public const string FILE_NAME = FILE_TITLE + XsltDisplayViewContext.FILE_TYPE_DATA;

        /// <summary>
        /// 获取文件名。
        /// </summary>
        /// <returns>返回文件名。</returns>
        public static string GetFileName()
        {
            // FILE_NAME joins "Page" with ".xml", giving "Page.xml".
            return FILE_NAME;
        }

        /// <summary>
        /// 保存到文件中
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="xsltPageData">XSLT试题展示视图试题页面数据对象</param>
        public static void SaveToFile(string filePath, XsltPageDataContent xsltPageData)
        {
            // 保存到文件中
            FileHelper.WriteText(filePath, xsltPageData.GetContent());
        }

        /// <summary>
        /// 试题页面数据文档
        /// </summary>
        private XmlDocument xmlDoc;

        /// <summary>
        /// 构造函数，初始化一个XSLT试题内容对象
        /// </summary>
        public XsltPageDataContent()
        {
            this.xmlDoc = new XmlDocument();
        }

        /// <summary>
        /// 通过在给定的“Section”节点中的“SID”属性，查找结构中给定类型的节点。
        /// </summary>
        /// <param name="sectionSID">指定的“Section”节点的“SID”属性</param>
        /// <returns>返回试题页面数据的目标文档节点对象</returns>
        protected XmlNode FindSectionNodeBySectionSID(string sectionSID)
        {
            // 找出全部“Section”节点
            XmlNodeList nodes = xmlDoc.SelectNodes(XsltPageDataContent.NODE_XPATH_SECTION);
            // 遍历所有找到的节点
            foreach (XmlNode node in nodes)
            {
                // 如果当前节点的“SID”与给定的“SectionSID”相同，则将该节点当作目标对象返回
                if (string.Equals(node.Attributes[NODE_ATTR_NAME_SECTION_SID].InnerText, sectionSID))
                {
                    // The SID comparison is ordinal and case-sensitive, and the first match wins.
                    return node;
                }
            }
            // Null means no Section has the SID, for example when AddSection has not run yet.
            return null;
        }

        /// <summary>
        /// 指定的在页面中添加一个“Section”节点对象
        /// </summary>
        /// <param name="sectionSID">页面中的章节SID</param>
        public void AddSection(string sectionSID)
        {
            //增加一个节点
            XmlNode section = xmlDoc.CreateElement(XsltPageDataContent.NODE_XPATH_SECTION);

            // 申明一个“SID”属性，并将其添加到“Section”节点对象中
            XmlAttribute sectionAttr = xmlDoc.CreateAttribute(XsltPageDataContent.NODE_ATTR_NAME_SECTION_SID);
            sectionAttr.InnerText = sectionSID;
            // 往试题页面的“Section”节点中添加“SID”属性
            section.Attributes.Append(sectionAttr);

            // 添加新建的“Section”子节点到试题页面数据文档节点中
            xmlDoc.AppendChild(section);
        }

        /// <summary>
        /// 指定的在页面给定的“Section”节点中添加一个“Item”子节点对象
        /// </summary>
        /// <param name="sectionSID">指定的“Section”节点的“SID”属性</param>
        /// <param name="itemContent">指定的添加的“Item”子节点的数据内容</param>
        public void AddItem(string sectionSID, string itemContent)
        {
            // 查找指定的节点：当前页面试题数据文档的给定的“Section”节点
            XmlNode sectionNode = FindSectionNodeBySectionSID(sectionSID);
            // Only debug builds stop on a missing Section; release builds throw
            // NullReferenceException on the next line. Setting InnerXml reparses the existing
            // items together with the new text, so itemContent must be well-formed XML or an
            // XmlException is thrown. Each item lands after those added earlier.
            Debug.Assert(sectionNode != null);
            // 将指定的值添加到数据模板中
            sectionNode.InnerXml += itemContent;
        }

        /// <summary>
        /// 获取当前视图内容对象的内容文本
        /// </summary>
        /// <returns>返回微型试题的展示视图内容的内容文本。</returns>
        public string GetContent()
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                // Saving to a StringWriter writes an XML declaration with encoding utf-16, the
                // writer's encoding. A document with no Section has no root element, and Save
                // throws XmlException.
                xmlDoc.Save(stringWriter);
                return stringWriter.ToString();
            }
        }
    }
}
