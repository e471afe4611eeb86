/*
 * Represents a resource that an HTML page refers to by relative path; that path serves as the
 * resource's name, and its file extension, taken through FileExtension, serves as the family.
 */
namespace TelleRio.Biz.Model.Paper.DisplayView.Html
{
    using TelleRio.Biz.Model.Resource;
    using TelleRio.Support.Functions;

    /// <summary>
    /// 页面资源，即页面上索引引用的资源。
    /// 　　可以是外部资源，如果上下文提供能够支持外部资源的渲染环境。
    /// </summary>
    public class HtmlDisplayViewLinkResource : LinkResourceBase
    {
        public HtmlDisplayViewLinkResource(string relativePath)
        {
            RelativePath = relativePath;
        }

        public virtual string RelativePath { get; set; }

        public override string GetName()
        {
            return this.RelativePath;
        }

        public override string GetFamily()
        {
            return FileExtension.GetExtensionFromString(this.RelativePath);
        }
    }
}
