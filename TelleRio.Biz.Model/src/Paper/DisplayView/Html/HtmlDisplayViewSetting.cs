/*
 * HTML display settings that keep script and stylesheet link resources in two separate lists and
 * expose them together as one collection. Lookups by family filter that combined collection.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Resource;

namespace TelleRio.Biz.Model.Paper.DisplayView.Html
{
    /// <summary>
    /// Html 显示设置：页面引用的脚本与样式表资源。
    /// </summary>
    public class HtmlDisplayViewSetting : DisplayViewSettingBase
    {
        public HtmlDisplayViewSetting()
        {
            // Both lists start empty so GetLinkResources can concatenate them without null checks.
            this.ScriptLinkResources = new List<HtmlDisplayViewLinkResource>();
            this.CSSLinkResources = new List<HtmlDisplayViewLinkResource>();
        }

        public List<HtmlDisplayViewLinkResource> ScriptLinkResources { get; protected set; }

        public List<HtmlDisplayViewLinkResource> CSSLinkResources { get; protected set; }

        public override ILinkResourceCollection GetLinkResources()
        {
            // Returns a new list on each call, scripts first and then stylesheets; adding to or
            // removing from it does not change the two source lists.
            return new DisplayViewLinkResourceList(this.ScriptLinkResources.Concat(this.CSSLinkResources));
        }

        /// <summary>
        /// 某族（扩展名，如 ".js"）的链接资源
        /// </summary>
        public override ILinkResourceCollection GetLinkResourcesByFamily(string linkResourceFamily)
        {
            // The family match ignores case, so ".JS" matches ".js"; when nothing matches the
            // result is an empty list, not null.
            return new DisplayViewLinkResourceList(this.GetLinkResources().Where(linkResource => string.Equals(linkResource.GetFamily(), linkResourceFamily, System.StringComparison.OrdinalIgnoreCase)));
        }
    }
}
