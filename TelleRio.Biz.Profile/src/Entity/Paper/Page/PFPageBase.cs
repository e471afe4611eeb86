/*
 * An abstract XML entity for a paper page, with SID and name as attributes. XSLT pages are the one
 * subclass that is included for XmlSerializer and handled by FromPage and ToPage. Any other type,
 * or null, throws ArgumentException.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
    [XmlType(TypeName = "Page")]
    [XmlInclude(typeof(PFXsltPage))]
    public abstract class PFPageBase
    {
        [XmlAttribute]
        public string SID;

        [XmlAttribute]
        public string Name;

        public static PFPageBase FromPage(PageBase page)
        {
            if (page is XsltPage)
            {
                return PFXsltPage.FromXsltPage(page as XsltPage);
            }
            // 不支持的类型
            throw new ArgumentException();
        }

        public static PageBase ToPage(PFPageBase pfPage)
        {
            if (pfPage is PFXsltPage)
            {
                return PFXsltPage.ToXsltPage(pfPage as PFXsltPage);
            }
            // 不支持的类型
            throw new ArgumentException();
        }

        /// <summary>
        /// Protected, so only entity subclasses can build the base part. The parameterless form
        /// lets a derived entity offer the parameterless constructor that XmlSerializer needs.
        /// </summary>
        protected PFPageBase()
        {
        }

        protected PFPageBase(string sid, string name)
        {
            this.SID = sid;
            this.Name = name;
        }
    }
}
