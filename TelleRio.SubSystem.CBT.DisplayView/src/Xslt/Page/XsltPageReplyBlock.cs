/*
 * Turns a page's responses and flags into two string parameters for the page template, keyed
 * "PageResponse" and "PageFlag". Each collection goes to JSON through the given serializer, and a
 * default serializer is held in XsltDisplayViewContext. Responses are then turned into a byte
 * encoding, and flags have their double quotes swapped for single quotes. BuildXsltTemplateParams
 * returns both in a dictionary that the XsltArgumentList constructor can take.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Page
{
    public class XsltPageReplyBlock
    {
        /// <summary>
        /// These keys become the names of the transform parameters, so they must match the
        /// parameter names the page template declares.
        /// </summary>
        private const string XSLT_TEMPLATE_PARAM_KEY_PAGE_RESPONSE = "PageResponse";
        private const string XSLT_TEMPLATE_PARAM_KEY_PAGE_FLAG = "PageFlag";

        /// <summary>
        /// 构建XSLT组件模板参数集，即XSLT启发引擎传递的参数集中“PageResponse”键的取值
        /// </summary>
        /// <param name="pageResponseEntries">页面应答项条目集合</param>
        /// <returns>返回创浆的XSLT组件模板参数集</returns>
        public static string BuildPageResponseEntriesText(IPageResponseEntryCollection pageResponseEntries, IPageDisplayViewReplySerializer pageDisplayViewReplySerializer)
        {
            Debug.Assert(pageDisplayViewReplySerializer != null);

            // A null collection gives a null value rather than empty text, and the serializer is
            // not called.
            if (pageResponseEntries == null)
                return null;

            string pageResponseText = pageDisplayViewReplySerializer.SerializePageResponseEntriesToJson(pageResponseEntries);

            //非常重要
            //解决应答信息原文中有双引号，而转换XSLT的字符串参数时会把整个JSON格式的双引号引起来的字符串当成一个字符串参数，中间的双引号导致参数解析错误
            //兼容大部分情况，但考虑对高效性的影响
            //可能会出现上述问题的情况：富文本内容、数字公式、代码框内容、展示视图自定义属性等等
            pageResponseText = EncryptHelper.ByteToHexStr(Encoding.Unicode.GetBytes(pageResponseText));

            // The JSON text has been turned into its UTF-16 little-endian bytes and passed through
            // ByteToHexStr, so "A" first becomes the bytes 0x41 0x00; the template has to reverse
            // the same encoding to read the JSON.
            return pageResponseText;
        }

        /// <summary>
        /// 构建XSLT组件模板参数集，即XSLT启发引擎传递的参数集中“PageFlag”键的取值
        /// </summary>
        /// <param name="pageFlagEntries">页面标识项条目集合</param>
        /// <returns>返回创浆的XSLT组件模板参数集</returns>
        public static string BuildPageFlagEntriesText(IPageFlagEntryCollection pageFlagEntries, IPageDisplayViewReplySerializer pageDisplayViewReplySerializer)
        {
            Debug.Assert(pageDisplayViewReplySerializer != null);

            if (pageFlagEntries == null)
                return null;


            string pageFlagText = pageDisplayViewReplySerializer.SerializePageFlagEntriesToJson(pageFlagEntries);

            //非常重要
            //解决应答信息原文中有双引号，而转换XSLT的字符串参数时会把整个JSON格式的双引号引起来的字符串当成一个字符串参数，中间的双引号导致参数解析错误
            //兼容大部分情况，但考虑对高效性的影响
            pageFlagText = pageFlagText.Replace("\"", "'");

            // For the flag JSON {"id":"1"} the parameter text is {'id':'1'}; quotes inside values
            // are swapped too, so the template must accept single-quoted text.
            return pageFlagText;
        }

        /// <summary>
        /// 构建XSLT组件模板参数集
        /// </summary>
        /// <param name="pageDisplayViewReply">页面展示视图应答对象</param>
        /// <returns>返回创浆的XSLT组件模板参数集</returns>
        public static Dictionary<string, string> BuildXsltTemplateParams(PageDisplayViewReply pageDisplayViewReply, IPageDisplayViewReplySerializer pageDisplayViewReplySerializer)
        {
            Dictionary<string, string> xsltParams = new Dictionary<string, string>();

            // Both keys are always added, and either value may be null when its collection is
            // null.
            xsltParams.Add(XSLT_TEMPLATE_PARAM_KEY_PAGE_RESPONSE, BuildPageResponseEntriesText(pageDisplayViewReply.PageResponseEntries, pageDisplayViewReplySerializer));
            xsltParams.Add(XSLT_TEMPLATE_PARAM_KEY_PAGE_FLAG, BuildPageFlagEntriesText(pageDisplayViewReply.PageFlagEntries, pageDisplayViewReplySerializer));

            return xsltParams;
        }

        private XsltPageReplyBlock()
        {
        }

        public interface IPageDisplayViewReplySerializer
        {
            string SerializePageResponseEntriesToJson(IPageResponseEntryCollection pageResponseEntries);

            string SerializePageFlagEntriesToJson(IPageFlagEntryCollection pageFlagEntries);
        }
    }


}
