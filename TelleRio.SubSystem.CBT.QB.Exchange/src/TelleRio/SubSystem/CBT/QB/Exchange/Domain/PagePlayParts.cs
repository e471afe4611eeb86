/*
 * Declares the audio and video play resource types and a named timing line that spans a range of
 * pages. It also adds GetXslTemplate, which builds a page's XSLT from its family template by
 * inlining lead bodies and the serial-number flag.
 */
using System;
using System.Text.RegularExpressions;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 试卷播放音频资源
    /// </summary>
    public class PaperPlayAudio : PaperPlayResource
    {
    }

    /// <summary>
    /// 试卷播放视频资源
    /// </summary>
    public class PaperPlayVideo : PaperPlayResource
    {
    }

    /// <summary>
    /// 自定义定时线：覆盖第 StartPageSeq 至 EndPageSeq 页
    /// </summary>
    public class CustomTimingLine : TimingLine
    {
        public string Name { get; set; }
        public int StartPageSeq { get; set; }
        public int EndPageSeq { get; set; }
    }

    public static class PageXslTemplateExtends
    {
        /// <summary>
        /// Matches a self-closing lead tag such as &lt;lead seq="3"/&gt;, allowing whitespace;
        /// group 1 captures the digits.
        /// </summary>
        private static readonly Regex LeadPattern = new Regex("<lead\\s+seq=\"(\\d+)\"\\s*/>");

        /// <summary>
        /// 页面XSLT模板：取页面族模板，把 &lt;lead seq="n"/&gt; 换成第 n 个导语的内容，
        /// 把 {AutoGenSN} 换成是否自动生成题号（true/false）。
        /// </summary>
        public static string GetXslTemplate(this Page page, Func<int, string> getLeadBody, bool autoGenSN)
        {
            // A page without a family, or a family without a template, gives an empty template,
            // and the replacements below leave it empty.
            string template = page.Family == null ? string.Empty : page.Family.Template ?? string.Empty;
            // Each match is replaced by what getLeadBody returns for its number; for example,
            // <lead seq="2"/> becomes the body returned for 2.
            template = LeadPattern.Replace(template, m => getLeadBody(int.Parse(m.Groups[1].Value)));
            return template.Replace("{AutoGenSN}", autoGenSN ? "true" : "false");
        }
    }
}
