/*
 * Supplies the fixed file name of the page template stylesheet; the class holds no content of its
 * own.
 */
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Page
{
    /// <summary>
    /// 试题页面模板内容的类，主要用于进行描述试题页面模板的内容生成定义。
    /// </summary>
    public class XsltPageTemplateContent
    {
        /// <summary>
        /// 文件标题常量
        /// </summary>
        public const string FILE_TITLE = "PageTemplate";
        /// <summary>
        /// 文件名定义常量
        /// </summary>
        public const string FILE_NAME = FILE_TITLE + XsltDisplayViewContext.FILE_TYPE_TEPMLATE;

        /// <summary>
        /// 获取文件名。
        /// </summary>
        /// <returns>返回文件名。</returns>
        public static string GetFileName()
        {
            // FILE_NAME joins "PageTemplate" with ".xsl", giving "PageTemplate.xsl" for every
            // page.
            return FILE_NAME;
        }
    }
}
