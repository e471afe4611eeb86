/*
 * Converts display-view settings between model and serializable profile form by runtime type. HTML
 * settings are the only kind supported; any other type, or null, throws ArgumentException.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;

namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView
{
    /// <summary>
    /// XmlInclude lets a field typed as this base hold a PFHtmlDisplayViewSetting when serialized,
    /// and the derived type is recorded in the XML.
    /// </summary>
    [XmlType(TypeName = "DisplayViewSetting")]
    [XmlInclude(typeof(PFHtmlDisplayViewSetting))]
    public class PFDisplayViewSettingBase
    {
        /// <summary>
        /// 由DisplayViewSettingBase建立PFDisplayViewSettingBase对象
        /// </summary>
        /// <param name="displayViewSetting">DisplayViewSettingBase</param>
        /// <returns>PFDisplayViewSettingBase对象</returns>
        public static PFDisplayViewSettingBase FromDisplayViewSetting(DisplayViewSettingBase displayViewSetting)
        {
            // A null argument fails this test and ends in the ArgumentException branch.
            if (displayViewSetting is HtmlDisplayViewSetting)
            {
                // Html
                return PFHtmlDisplayViewSetting.FromHtmlDisplayViewSetting(displayViewSetting as HtmlDisplayViewSetting);
            }
            else
            {
                // 不支持的类型
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// 由PFDisplayViewSettingBase建立DisplayViewSettingBase对象
        /// </summary>
        /// <param name="pfDisplayViewSetting">PFDisplayViewSettingBase</param>
        /// <returns>DisplayViewSettingBase对象</returns>
        public static DisplayViewSettingBase ToDisplayViewSetting(PFDisplayViewSettingBase pfDisplayViewSetting)
        {
            // The same dispatch runs in reverse; a plain PFDisplayViewSettingBase instance, which
            // is allowed because the class is not abstract, also throws.
            if (pfDisplayViewSetting is PFHtmlDisplayViewSetting)
            {
                // Html
                return PFHtmlDisplayViewSetting.ToHtmlDisplayViewSetting(pfDisplayViewSetting as PFHtmlDisplayViewSetting);
            }
            else
            {
                // 不支持的类型
                throw new ArgumentException();
            }
        }
    }
}
