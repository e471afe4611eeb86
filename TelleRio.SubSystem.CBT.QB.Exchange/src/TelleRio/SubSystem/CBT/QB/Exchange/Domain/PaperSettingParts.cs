/*
 * Describes the XML shape of a paper's settings for XmlSerializer: global rules, serial-number
 * formats, relations and sheets of section parts, and the structure of sections, sets and item
 * slots. Simple values map to XML attributes. List properties map either to a wrapper element with
 * PartSID children or to repeated elements without a wrapper. Constructors fill in every list and
 * child object, so a fresh instance serializes complete, and an element absent from the XML keeps
 * the constructor's default.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 卷子的全局规则
    /// </summary>
    public class PaperSettingRule
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The value is the element's text; for example, an element with Name="x" and text y gives
        /// Name x and Value y.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// 卷子的题号设置：是否自动生成题号，以及试题、子题、交互的题号格式
    /// </summary>
    public class PaperSettingSN
    {
        public PaperSettingSN()
        {
            // XmlSerializer calls this constructor before it reads, so a missing bunch element
            // leaves an empty bunch with null Code and Suffix rather than null.
            this.ItemSNBunch = new PaperSettingSNItemSNBunch();
            this.SubItemSNBunch = new PaperSettingSNSubItemSNBunch();
            this.InteractionSNBunch = new PaperSettingSNInteractionSNBunch();
        }

        [XmlAttribute]
        public bool AutoGenSN { get; set; }

        public PaperSettingSNItemSNBunch ItemSNBunch { get; set; }

        public PaperSettingSNSubItemSNBunch SubItemSNBunch { get; set; }

        public PaperSettingSNInteractionSNBunch InteractionSNBunch { get; set; }
    }

    /// <summary>
    /// 试题题号格式：序列族代码与后缀
    /// </summary>
    public class PaperSettingSNItemSNBunch
    {
        [XmlAttribute]
        public string Code { get; set; }

        [XmlAttribute]
        public string Suffix { get; set; }
    }

    /// <summary>
    /// 子题题号格式：Reset为每道试题重新编号
    /// </summary>
    public class PaperSettingSNSubItemSNBunch : PaperSettingSNItemSNBunch
    {
        [XmlAttribute]
        public bool Reset { get; set; }
    }

    /// <summary>
    /// 交互题号格式：Reset为每道子题重新编号
    /// </summary>
    public class PaperSettingSNInteractionSNBunch : PaperSettingSNItemSNBunch
    {
        [XmlAttribute]
        public bool Reset { get; set; }
    }

    /// <summary>
    /// 大题部分之间的关联：PartSID与其关联的部分
    /// </summary>
    public class PaperSettingSectionPartRelationShip
    {
        public PaperSettingSectionPartRelationShip()
        {
            this.ReferPartSIDs = new List<string>();
        }

        [XmlAttribute]
        public string PartSID { get; set; }

        /// <summary>
        /// Serialized as a ReferPartSIDs element whose children are PartSID elements, one per
        /// string.
        /// </summary>
        [XmlArrayItem("PartSID")]
        public List<string> ReferPartSIDs { get; set; }
    }

    /// <summary>
    /// 界面上的大题页签：名称与所含的部分
    /// </summary>
    public class PaperSettingPaperUISectionPartSheet
    {
        public PaperSettingPaperUISectionPartSheet()
        {
            this.ReferPartSIDs = new List<string>();
        }

        [XmlAttribute]
        public string SID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlArrayItem("PartSID")]
        public List<string> ReferPartSIDs { get; set; }
    }

    /// <summary>
    /// 卷子结构：各大题部分
    /// </summary>
    public class PaperSettingStructure
    {
        public PaperSettingStructure()
        {
            this.Section = new List<SectionPart>();
        }

        /// <summary>
        /// Sections appear as repeated Section elements directly under the structure, with no
        /// wrapping list element; the element order is the list order.
        /// </summary>
        [XmlElement("Section")]
        public List<SectionPart> Section { get; set; }
    }

    /// <summary>
    /// 大题部分
    /// </summary>
    public class SectionPart
    {
        public SectionPart()
        {
            this.SectionSet = new List<SectionSetPart>();
        }

        [XmlAttribute]
        public string SID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 大题部分中的题组
        /// </summary>
        [XmlElement("SectionSet")]
        public List<SectionSetPart> SectionSet { get; set; }
    }

    /// <summary>
    /// 题组：组内的试题位置
    /// </summary>
    public class SectionSetPart
    {
        public SectionSetPart()
        {
            this.Item = new List<ItemPart>();
        }

        [XmlAttribute]
        public string SID { get; set; }

        [XmlElement("Item")]
        public List<ItemPart> Item { get; set; }
    }

    /// <summary>
    /// 试题位置：绑定的试题(可无)与是否固定位置
    /// </summary>
    public class ItemPart
    {
        [XmlAttribute]
        public string SID { get; set; }

        /// <summary>
        /// When no item is bound, the attribute is absent and the property reads as null.
        /// </summary>
        [XmlAttribute]
        public string BoundItemSID { get; set; }

        /// <summary>
        /// An absent attribute reads as false.
        /// </summary>
        [XmlAttribute]
        public bool FixPos { get; set; }
    }
}
