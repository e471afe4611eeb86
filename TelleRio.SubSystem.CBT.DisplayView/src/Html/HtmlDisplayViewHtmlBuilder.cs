/*
 * Assembles HTML page text from parts. BuildHtmlHeadText makes the head from a link resource
 * provider, BuildHtmlBodyText wraps a fragment in a body, and BuildHtmlText joins a head and body
 * under an HTML5 doctype. Every part is inserted as given, with no escaping, and each piece ends
 * with a line break.
 */
using System.Text;

namespace TelleRio.SubSystem.CBT.DisplayView.Html
{
    /// <summary>
    /// Html文件展示视图工具类，辅助进行Html文件展示视图内容字符串的组装，便于定制规范格式的Html文件展示视图
    /// </summary>
    public class HtmlDisplayViewHtmlBuilder
    {
        /// <summary>
        /// Expects complete head and body elements from the other two methods, since it adds only
        /// the doctype and the html element around them.
        /// </summary>
        public static string BuildHtmlText(string htmlHeadText, string htmlBodyText)
        {
            // Html文档类型：<!DOCTYPE html>
            // Html文档：<html><head></head><body></body></html> 或者 带属性的：<html xmlns="http://www.w3.org/1999/xhtml"><head></head><body></body></html>
            // Html文档头：<head><title>XHTML 文档标题</title><meta charset="utf-8" /></head> 
            // Html文档体：<body><p>XHTML 文档内容</p></body> 或者 带属性的：<body id="page"><p class="highlight">XHTML 文档内容</p></body>
            //-------------------
            // XHTML文档类型：<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Strict//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd">、
            //               <!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
            // XHTML文档：<html xmlns="http://www.w3.org/1999/xhtml"><head></head><body></body></html>
            // XHTML文档头：<head><title>XHTML 文档标题</title><meta charset="utf-8" /></head>
            // XHTML文档体：<body id="page"><p class="highlight">XHTML 文档内容</p></body>

            // 申明一个文本生成器对象
            StringBuilder sb = new StringBuilder();

            // 添加Html或Xhtml的文档类型声明
            sb.AppendLine("<!DOCTYPE html>");
            // 添加Html或Xhtml文档开始
            sb.AppendLine("<html>");
            // 添加Html或Xhtml文档头
            sb.AppendLine(htmlHeadText);
            // 添加Html或Xhtml文档体
            sb.AppendLine(htmlBodyText);
            // 添加Html或Xhtml文档结束
            sb.AppendLine("</html>");

            //最终返回生成的Html或Xhtml文档
            return sb.ToString();
        }

        /// <summary>
        /// Emits stylesheet links, inline styles, script links and inline scripts in that order, so
        /// scripts come after all styles. Each provider sequence is read once per call, and an
        /// empty sequence adds nothing.
        /// </summary>
        public static string BuildHtmlHeadText(IHtmlDisplayViewLinkResourceProvider linkResourceProvider)
        {
            // 申明一个文本生成器对象
            StringBuilder sb = new StringBuilder();

            // 添加Html或Xhtml文档头开始符
            sb.AppendLine("<head>");

            // 遍历每个样式文件源代码
            foreach (var item in linkResourceProvider.GetCssSources())
            {
                // For the source "a.css" this writes <link rel='stylesheet' type='text/css'
                // href='a.css' />, with each value placed inside a single-quoted attribute.
                sb.AppendLine(string.Format("<link rel='stylesheet' type='text/css' href='{0}' />", item));
            }

            //添加内嵌样式文件
            foreach (var item in linkResourceProvider.GetCssContents())
            {
                sb.AppendLine(string.Format("<style type='text/css'>{0}</style>", item));
            }

            //添加脚本文件
            foreach (var item in linkResourceProvider.GetJsSources())
            {
                // Script sources are loaded in the order the provider returns them, which matters
                // when one script uses another.
                sb.AppendLine(string.Format("<script language='JavaScript' type='text/javascript' src='{0}'></script>", item));
            }

            //添加脚本文件内容
            foreach (var item in linkResourceProvider.GetJsContents())
            {
                sb.AppendLine(string.Format("<script language='JavaScript' type='text/javascript'>{0}</script>", item));
            }

            // 添加Html或Xhtml文档头结束符
            sb.AppendLine("</head>");

            // 返回生成的Html或Xhtml文档头
            return sb.ToString();
        }

        /// <summary>
        /// The fragment is copied between the tags unchanged, and a null fragment gives an empty
        /// line.
        /// </summary>
        public static string BuildHtmlBodyText(string htmlFragment)
        {
            // 申明一个文本生成器对象
            StringBuilder sb = new StringBuilder();

            // 添加Html或Xhtml文档体开始符
            sb.AppendLine("<body>");

            // 添加内容碎片
            sb.AppendLine(htmlFragment);

            // 添加Html或Xhtml文档体结束符
            sb.AppendLine("</body>");

            return sb.ToString();
        }
    }
}
