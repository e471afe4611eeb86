/*
 * Converts between the XsltPage model and its XML-serializable counterpart, which XmlSerializer
 * writes under the type name XsltPage. Only SID and Name pass through these conversions, so
 * whatever the third XsltPage constructor argument holds is not kept and comes back as an empty
 * string after a round trip.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Profile.Entity;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Biz.Profile.Entity.Paper.Chapter.Complex;
using TelleRio.Biz.Profile.Entity.Paper.Chapter.Complex.Group;
using TelleRio.Biz.Profile.Entity.Paper.Chapter.SeqGenerate;
using TelleRio.Biz.Profile.Entity.Paper.Node;
using TelleRio.Biz.Profile.Entity.Paper.Node.Complex;
using TelleRio.Biz.Profile.Entity.Paper.Node.Item;
using TelleRio.Biz.Profile.Entity.Paper.Page;
using TelleRio.Biz.Model.Parameter;
using TelleRio.Biz.Model.Parameter.Extends;
using TelleRio.Biz.Model.Parameter.Extends.Enums;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page;

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
    [XmlType(TypeName = "XsltPage")]
    public class PFXsltPage : PFPageBase
    {
        #region Implicit

        public static PFXsltPage FromXsltPage(XsltPage xsltPage)
        {
            return new PFXsltPage(
                xsltPage.SID,
                xsltPage.Name);
        }

        /// <summary>
        /// Passes string.Empty as the third constructor argument because this profile type stores
        /// no value for it.
        /// </summary>
        public static XsltPage ToXsltPage(PFXsltPage pfXsltPage)
        {
            return new XsltPage(
                pfXsltPage.SID,
                pfXsltPage.Name,
                string.Empty);
        }

        #endregion

        public PFXsltPage() { }

        public PFXsltPage(string sid, string name)
            : base(sid, name) { }
    }
}
