/*
 * Wraps a paper environment variable in an XML element typed PaperSetting and converts it to and
 * from the model PaperSetting, leaving the conversion of the inner value to
 * PFPaperEnvironmentVariable. Deserialize and Serialize hand the XML text work to
 * ProfileSerializer. Text therefore becomes a model through Deserialize followed by
 * ToPaperSetting, and a model becomes text through FromPaperSetting followed by Serialize.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Profile.Entity.Paper;
using TelleRio.Biz.Profile.Entity.Paper.Setting;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile.Entity.Paper.Setting
{
    /// <summary>
    ///内容：PFPaperSetting 
    /// </summary>
    [XmlType(TypeName = "PaperSetting")]
    public class PFPaperSetting
    {
        [XmlElement]
        public PFPaperEnvironmentVariable PaperEnvironmentVariable;

        #region 转换
        public static PFPaperSetting FromPaperSetting(PaperSetting paperSetting)
        {
            return new PFPaperSetting(PFPaperEnvironmentVariable.FromPaperEnvironmentVariable(paperSetting.PaperEnvironmentVariable));
        }

        public static PaperSetting ToPaperSetting(PFPaperSetting pfPaperSetting)
        {
            return new PaperSetting(PFPaperEnvironmentVariable.ToPaperEnvironmentVariable(pfPaperSetting.PaperEnvironmentVariable));
        }
        #endregion

        #region 序列化操作
        public static PFPaperSetting Deserialize(string text)
        {
            return ProfileSerializer.DeserializeXml<PFPaperSetting>(text);
        }

        public static string Serialize(PFPaperSetting obj)
        {
            return ProfileSerializer.SerializeXml<PFPaperSetting>(obj);
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Starts with an empty environment variable, so a new setting is not null, and neither is
        /// one read from XML that lacks this element.
        /// </summary>
        public PFPaperSetting()
        {
            this.PaperEnvironmentVariable = new PFPaperEnvironmentVariable();
        }

        /// <summary>
        /// Stores the given instance as it is, null included.
        /// </summary>
        public PFPaperSetting(
            PFPaperEnvironmentVariable paperEnvironmentVariable
           )
        {
            this.PaperEnvironmentVariable = paperEnvironmentVariable;
        }
        #endregion
    }
}
