/*
 * Carries an external interaction code together with an ExternalInteractionAPPParameters bundle
 * and a list of mark-resource references, and converts the whole object to and from an XML string,
 * optionally wrapped in Base64. The two Base64 methods only wrap Base64Encode or Base64Decode
 * around the plain XML pair, so a string saved in one form must be loaded with the matching form.
 * Both constructors attach a fresh parameters object, so EIAParameters starts non-null while
 * MarkResourceRefers starts null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TelleRio.Support.Functions;
using TelleRio.Support.Functions.Coding;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互应用操作信息。
    /// </summary>
    public class ExternalInteractionAPPInfo : ExternalInteropAPPInfoBase
    {
        #region 私有属性

        /// <summary>
        /// 控制台参数对象
        /// </summary>
        private ExternalInteractionAPPParameters eiaParameters;

        /// <summary>
        /// Stays null after construction because neither constructor creates the list.
        /// </summary>
        private List<ExternalInteractionAPPMarkResourceRefer> markResourceRefers;

        #endregion

        #region 公共静态方法

        /// <summary>
        /// 将 ExternalInteractionAPPInfo 对象的公共属性序列化为相应的 XML 串。
        /// </summary>
        /// <param name="eiaInfo">ExternalInteractionAPPInfo 对象</param>
        /// <returns>相应的 XML 串</returns>
        public static String SaveXMLFromObj(ExternalInteractionAPPInfo eiaInfo)
        {
            // Rejecting null here also covers SaveXMLFromObjWithBASE64, which calls this method
            // before any encoding takes place.
            if (eiaInfo == null)
            {
                throw new ArgumentNullException("eiaInfo");
            }
            return SerializerHelper.SaveXmlFromObj<ExternalInteractionAPPInfo>(eiaInfo);
        }
        /// <summary>
        /// 将 ExternalInteractionAPPInfo 对象的公共属性序列化为相应的 XML 串，并 BASE64 编码。
        /// </summary>
        /// <param name="eiaInfo">ExternalInteractionAPPInfo 对象</param>
        /// <returns>相应的 XML 串</returns>
        public static String SaveXMLFromObjWithBASE64(ExternalInteractionAPPInfo eiaInfo)
        {
            // Serialize first, then encode, so the Base64 text wraps the complete XML string.
            return Base64.Base64Encode(ExternalInteractionAPPInfo.SaveXMLFromObj(eiaInfo));
        }
        /// <summary>
        /// 将相应的 XML 反序列化为 ExternalInteractionAPPInfo 对象。
        /// </summary>
        /// <param name="xml">XML 串</param>
        /// <returns>ExternalInteractionAPPInfo 对象</returns>
        public static ExternalInteractionAPPInfo LoadObjFromXML(String xml)
        {
            // Only the XML text is checked; when reached from LoadObjFromXMLWithBASE64, this check
            // sees the decoded string, not the caller's input.
            if (xml == null)
            {
                throw new ArgumentNullException("xml");
            }
            return SerializerHelper.LoadObjFromXML<ExternalInteractionAPPInfo>(xml);
        }
        /// <summary>
        /// 将相应的 XML 反序列化为 ExternalInteractionAPPInfo 对象。
        /// </summary>
        /// <param name="xmlWithBASE64">XML 串(BASE64编码)</param>
        /// <returns>ExternalInteractionAPPInfo 对象</returns>
        public static ExternalInteractionAPPInfo LoadObjFromXMLWithBASE64(String xmlWithBASE64)
        {
            // Decodes before deserializing, the reverse order of SaveXMLFromObjWithBASE64.
            return ExternalInteractionAPPInfo.LoadObjFromXML(Base64.Base64Decode(xmlWithBASE64));
        }
        #endregion

        #region 构造函数

        public ExternalInteractionAPPInfo()
        {
            // Creating the parameters here keeps EIAParameters non-null on a new instance until a
            // caller assigns null.
            this.EIAParameters = new ExternalInteractionAPPParameters();
        }

        public ExternalInteractionAPPInfo(String eifCode)
            : base(eifCode)
        {
            // The base constructor has already stored eifCode as EIFCode when this line runs.
            this.EIAParameters = new ExternalInteractionAPPParameters();
        }
        #endregion
        #region 访问属性

        /// <summary>
        /// 控制台参数对象
        /// </summary>
        public ExternalInteractionAPPParameters EIAParameters
        {
            get { return eiaParameters; }
            // No null check, so a caller can replace the parameters bundle with null.
            set { this.eiaParameters = value; }
        }

        public List<ExternalInteractionAPPMarkResourceRefer> MarkResourceRefers {
            get
            {
                return markResourceRefers;
            }
            set
            {
                markResourceRefers = value;
            }
        }
        #endregion
    }
}
