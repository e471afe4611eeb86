/*
 * Generates the include stylesheet for a test page, an XSLT 2.0 stylesheet whose only content is
 * one xsl:include per item SID, each pointing at that item's template file. Item SIDs accumulate
 * through AddItems in the order given, duplicates included, and GetContent emits one include for
 * each, so the list must be complete before the text is built or saved. An empty list still yields
 * a stylesheet, just one with no includes. SaveToFile writes the text from GetContent through
 * FileHelper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Item;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Page
{
    /// <summary>
    /// 试题页面模板包含内容的类，包含试题页面模板层次需要包含的其他XSL模板内容：XSL文件中需要内含的子表达式等
    /// </summary>
    public class XsltPageTemplateIncludeContent
    {
        /// <summary>
        /// 文件标题常量
        /// </summary>
        public const string FILE_TITLE = "Page.Include";
        /// <summary>
        /// 文件名定义常量
        /// </summary>
        public const string FILE_NAME = FILE_TITLE + XsltDisplayViewContext.FILE_TYPE_TEPMLATE;
        /// <summary>
        /// 本特定类型特定媒体形式的试卷试题展示视图模板包含内容的文件存放相对于（特定页面展示视图区块）的相对“items”目录的相对路径定义
        /// </summary>
        public const string DIR_PATH_RELA_ITEMS = "../../Items";

        /// <summary>
        /// 获取指定试题的XSLT试题展示视图所在媒体相对于（本XSLT试题页面展示视图所在媒体）的相对路径
        /// </summary>
        /// <param name="itemSID">试题的SID</param>
        /// <returns>相对于（本XSLT试题页面展示视图所在媒体）的相对路径</returns>
        private static string GetRelativeItemsDirPath(string itemSID)
        {
            // An xsl:include href resolves against the including file's own location, so this path
            // only works when the include file sits two directories below the Items directory. For
            // SID "A1" the result is "../../Items/A1/" followed by the name
            // XsltItemTemplateContent.GetFileName returns. The SID goes into the path as given,
            // with no escaping.
            return string.Format("{0}/{1}/{2}", DIR_PATH_RELA_ITEMS, itemSID, XsltItemTemplateContent.GetFileName());
        }

        /// <summary>
        /// 获取文件名。
        /// </summary>
        /// <returns>返回文件名。</returns>
        public static string GetFileName()
        {
            // FILE_NAME joins "Page.Include" with the template extension ".xsl", giving
            // "Page.Include.xsl".
            return FILE_NAME;
        }

        /// <summary>
        /// 保存到文件中
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="xsltPageTemplateInclude">XSLT试题展示视图试题页面模板包含对象</param>
        public static void SaveToFile(string filePath, XsltPageTemplateIncludeContent xsltPageTemplateInclude)
        {
            // 保存到文件中
            FileHelper.WriteText(filePath, xsltPageTemplateInclude.GetContent());
        }

        /// <summary>
        /// 相应类型特定媒体形式的试卷试题展示视图试题页面模板内容中所包含的试题模板内容SID列表
        /// </summary>
        private List<string> itemSIDs;

        /// <summary>
        /// 构造函数，初始化一个XSLT展示视图试题页面模板包含内容对象
        /// </summary>
        public XsltPageTemplateIncludeContent()
        {
            // 初始化成员对象
            this.itemSIDs = new List<string>();
        }

        /// <summary>
        /// 往本试题页面包含内容对象中添加多个试题的SID
        /// </summary>
        /// <param name="itemSIDs">试题的SID列表</param>
        public void AddItems(IEnumerable<string> itemSIDs)
        {
            // 依次在目标对象中添加每个元素
            this.itemSIDs.AddRange(itemSIDs);
        }

        /// <summary>
        /// 获取特定类型特定媒体形式的试卷试题展示视图包含内容的内容文本
        /// </summary>
        /// <returns>返回试卷试题展示视图包含内容的内容文本。</returns>
        public string GetContent()
        {
            // 申明一个字符串生成器对象
            StringBuilder sb = new StringBuilder();

            // 输出首个文档节点标志
            sb.Append("<?xml version=\"1.0\"?>");
            // 输出换行符
            sb.AppendLine();
            // 输出首个节点元素
            sb.Append("<xsl:stylesheet version=\"2.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            // 输出换行符
            sb.AppendLine();

            // 遍历每个试题SID
            foreach (var itemSID in itemSIDs)
            {
                // 输出指定试题XSLT展示视图内容包含的节点元素
                sb.AppendFormat("<xsl:include href=\"{0}\" />", GetRelativeItemsDirPath(itemSID));
                // 输出换行符
                sb.AppendLine();
            }

            // 输出首个节点元素的结束元素
            sb.Append("</xsl:stylesheet>");

            // 返回生成的首个文档节点内容
            return sb.ToString();
        }
    }
}
