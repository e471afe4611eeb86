using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;

namespace TelleRio.Biz.Model.Paper.Page.Template
{
    /// <summary>
    /// 页模板：由名称与页面 Xslt 生成新页面。
    /// </summary>
    public class PageTemplate
    {
        public PageTemplate(string name, string template)
        {
            this.Name = name;
            this.Template = template;
        }

        public string Name { get; set; }

        public string Template { get; set; }

        public PageBase MakePage()
        {
            return new XsltPage(PageBase.MakeSID(), this.Name, this.Template);
        }
    }
}
