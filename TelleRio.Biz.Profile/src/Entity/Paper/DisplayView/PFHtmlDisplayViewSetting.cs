/*
 * Serializable HTML display-view settings holding two lists of link resources, one for scripts and
 * one for CSS. Each conversion creates an empty target and copies both lists element by element
 * through PFHtmlDisplayViewLinkResource, keeping their order and never sharing a list instance
 * with the source.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.DisplayView.Html;

namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView
{
    [XmlType(TypeName = "HtmlDisplayViewSetting")]
    public class PFHtmlDisplayViewSetting : PFDisplayViewSettingBase
    {
        /// <summary>
        /// Initialized at declaration, so the conversion below can add to it at once and a newly
        /// constructed object never has a null list.
        /// </summary>
        [XmlArray]
        public List<PFHtmlDisplayViewLinkResource> ScriptLinkResources = new List<PFHtmlDisplayViewLinkResource>();

        [XmlArray]
        public List<PFHtmlDisplayViewLinkResource> CSSLinkResources = new List<PFHtmlDisplayViewLinkResource>();

        /// <summary>
        /// 由HtmlDisplayViewSetting建立PFHtmlDisplayViewSetting对象
        /// </summary>
        /// <param name="htmlDisplayViewSetting">HtmlDisplayViewSetting对象</param>
        /// <returns>PFHtmlDisplayViewSetting对象</returns>
        public static PFHtmlDisplayViewSetting FromHtmlDisplayViewSetting(HtmlDisplayViewSetting htmlDisplayViewSetting)
        {
            // Checked only in debug builds; in release a null argument throws
            // NullReferenceException when its ScriptLinkResources is read.
            System.Diagnostics.Debug.Assert(htmlDisplayViewSetting != null);

            var pfHtmlDisplayViewSetting = new PFHtmlDisplayViewSetting();
           
            foreach (var linkResource in htmlDisplayViewSetting.ScriptLinkResources)
            {
                pfHtmlDisplayViewSetting.ScriptLinkResources.Add(PFHtmlDisplayViewLinkResource.FromHtmlDisplayViewLinkResource(linkResource));
            } 

            // CSS resources are converted independently of scripts, so an empty source list leaves
            // only the matching target list empty.
            foreach (var linkResource in htmlDisplayViewSetting.CSSLinkResources)
            {
                pfHtmlDisplayViewSetting.CSSLinkResources.Add(PFHtmlDisplayViewLinkResource.FromHtmlDisplayViewLinkResource(linkResource));
            } 

            return pfHtmlDisplayViewSetting;
        }

        /// <summary>
        /// 由PFHtmlDisplayViewSetting建立HtmlDisplayViewSetting对象
        /// </summary>
        /// <param name="pfHtmlDisplayViewSetting">PFHtmlDisplayViewSetting对象</param>
        /// <returns>HtmlDisplayViewSetting对象</returns>
        public static HtmlDisplayViewSetting ToHtmlDisplayViewSetting(PFHtmlDisplayViewSetting pfHtmlDisplayViewSetting)
        {
            // As in the other direction, a null argument is caught only by the debug-build assert.
            System.Diagnostics.Debug.Assert(pfHtmlDisplayViewSetting != null);

            var htmlDisplayViewSetting = new HtmlDisplayViewSetting();

            foreach (var pfLinkResource in pfHtmlDisplayViewSetting.ScriptLinkResources)
            {
                htmlDisplayViewSetting.ScriptLinkResources.Add(PFHtmlDisplayViewLinkResource.ToHtmlDisplayViewLinkResource(pfLinkResource));
            } 

            foreach (var pfLinkResource in pfHtmlDisplayViewSetting.CSSLinkResources)
            {
                htmlDisplayViewSetting.CSSLinkResources.Add(PFHtmlDisplayViewLinkResource.ToHtmlDisplayViewLinkResource(pfLinkResource));
            } 

            return htmlDisplayViewSetting;
        }
    }
}
