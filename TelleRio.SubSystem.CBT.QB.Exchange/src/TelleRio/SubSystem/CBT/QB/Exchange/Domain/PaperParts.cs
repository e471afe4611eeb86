/*
 * Defines the domain objects that make up a paper: pages, leads, timing lines, resources, timing
 * bundles, item pools and attribute sets. Pages, leads, timing lines, resources and timing bundles
 * derive from PaperPart, which gives each new instance a fresh SID from a new Guid and lets
 * subclasses clone under a new SID. Clones are shallow, so a copy shares the referenced objects
 * and collections of its source. AttributeSet reaches its definitions through ASR entries, queried
 * by definition SID or by apply type, and AttriDefTypeWrapper converts between AttriDefTypes and
 * its int value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 卷子的组成部分的基类：有SID，复制时得到新的SID
    /// </summary>
    public abstract class PaperPart
    {
        protected PaperPart()
        {
            // A constructed part always starts with a fresh SID; the public setter is the only way
            // to give it an existing one.
            this.SID = Identifier.Format(Guid.NewGuid());
        }

        public string SID { get; set; }

        /// <summary>
        /// A member-wise copy under a new SID; collections and referenced objects are shared.
        /// </summary>
        protected PaperPart ClonePart()
        {
            // MemberwiseClone copies fields only, so Family, Paper, Setting, PlayResources and
            // other references stay shared with the source; only SID is replaced below.
            PaperPart part = (PaperPart)this.MemberwiseClone();
            part.SID = Identifier.Format(Guid.NewGuid());
            return part;
        }
    }

    /// <summary>
    /// 页面
    /// </summary>
    public class Page : PaperPart
    {
        public string FamilyCode { get; set; }
        public virtual PageFamily Family { get; set; }
        /// <summary>所属卷子SID</summary>
        public string PSID { get; set; }
        public virtual Paper Paper { get; set; }
        public string SectionSID { get; set; }
        public int Seq { get; set; }
        public string SettingXml { get; set; }
        public PageSetting Setting { get; set; }
        public int ZoneCount { get; set; }

        /// <summary>
        /// Only SID differs from the source. Seq, PSID and SectionSID are kept, and Family, Paper
        /// and Setting are the same objects, so editing the copy's Setting also changes the
        /// source's.
        /// </summary>
        public virtual Page Clone()
        {
            return (Page)this.ClonePart();
        }
    }

    /// <summary>
    /// 页面样式配置信息，以XML保存于页面的SETTING_XML
    /// </summary>
    [System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
    public class PageSetting
    {
        public static PageSetting Deserialize(string xml)
        {
            // Null or empty XML gives null rather than an empty setting, so callers must check
            // Setting for null.
            if (string.IsNullOrEmpty(xml))
                return null;
            using (var reader = new System.IO.StringReader(xml))
            {
                // The class's XmlRoot sets an empty namespace, so the root element must be
                // PageSetting with no namespace.
                return (PageSetting)new System.Xml.Serialization.XmlSerializer(typeof(PageSetting)).Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// 导语
    /// </summary>
    public class Lead : PaperPart
    {
        public string Body { get; set; }
        public int Seq { get; set; }
        public string PaperSID { get; set; }

        public virtual Lead Clone()
        {
            return (Lead)this.ClonePart();
        }
    }

    /// <summary>
    /// 时间轴
    /// </summary>
    public class TimingLine : PaperPart
    {
        public TimingLine()
        {
            // The set starts empty. Clone does not copy it, so resources added to a cloned line
            // also land in the source's set.
            this.PlayResources = new HashSet<PaperPlayResource>();
        }

        public string PaperSID { get; set; }

        /// <summary>
        /// 在该时间轴上播放的资源
        /// </summary>
        public virtual ICollection<PaperPlayResource> PlayResources { get; set; }

        public virtual TimingLine Clone()
        {
            return (TimingLine)this.ClonePart();
        }
    }

    /// <summary>
    /// 页面私有时间轴
    /// </summary>
    public class PagePrivateTimingLine : TimingLine
    {
        public string PageSID { get; set; }
    }

    /// <summary>
    /// 卷子资源
    /// </summary>
    public class PaperResource : PaperPart
    {
        public string Name { get; set; }
        public string Extension { get; set; }
        public byte[] Data { get; set; }
        public DateTime CreateDate { get; set; }
        public int Size { get; set; }
        public string PaperSID { get; set; }

        /// <summary>
        /// The copy gets a new SID and is named by it, SID plus extension, as a package stores its
        /// resource files.
        /// </summary>
        public virtual PaperResource Clone()
        {
            PaperResource resource = (PaperResource)this.ClonePart();
            // With SID "s1" and Extension ".mp3", the copy's Name is "s1.mp3". The old Name is
            // dropped, and no dot is added, so Extension must carry any dot itself.
            resource.Name = resource.SID + resource.Extension;
            return resource;
        }
    }

    /// <summary>
    /// 卷子图片资源
    /// </summary>
    public class PaperImage : PaperResource
    {
    }

    /// <summary>
    /// 卷子播放资源(音频、视频)
    /// </summary>
    public class PaperPlayResource : PaperResource
    {
        public string TimingLineSID { get; set; }
        public int DelaySeconds { get; set; }
    }

    /// <summary>
    /// 时间单元
    /// </summary>
    public class TimingBundle : PaperPart
    {
        public string Name { get; set; }
        public int? Seq { get; set; }
        public int StartPageSeq { get; set; }
        public int EndPageSeq { get; set; }
        public int? MinDuration { get; set; }
        public int? MaxDuration { get; set; }
        public virtual Paper Paper { get; set; }

        public virtual TimingBundle Clone()
        {
            return (TimingBundle)this.ClonePart();
        }
    }

    /// <summary>
    /// 卷子题目池
    /// </summary>
    public class PaperItemPool
    {
        /// <summary>
        /// Unlike the PaperPart types, a pool takes its SID from the caller and has no Clone; its
        /// refer list starts empty.
        /// </summary>
        public PaperItemPool(string sid, string paperSID, string name, Paper paper)
        {
            this.SID = sid;
            this.PaperSID = paperSID;
            this.Name = name;
            this.Paper = paper;
            this.PoolItemRefers = new List<PoolItemRefer>();
        }

        public string SID { get; set; }
        public string PaperSID { get; set; }
        public string Name { get; set; }
        public virtual Paper Paper { get; set; }
        public virtual ICollection<PoolItemRefer> PoolItemRefers { get; set; }
    }

    /// <summary>
    /// 题目池与题目的关联
    /// </summary>
    public class PoolItemRefer
    {
        /// <summary>
        /// A link keyed by PoolSID and ItemSID, with no SID of its own.
        /// </summary>
        public string PoolSID { get; set; }
        public string ItemSID { get; set; }
        public virtual PaperItemPool Pool { get; set; }
    }

    /// <summary>
    /// 属性集：经ASR(属性集与属性定义的关系)包含属性定义
    /// </summary>
    public class AttributeSet
    {
        public AttributeSet()
        {
            this.ASR = new List<ASR>();
        }

        public string SID { get; set; }
        public string Name { get; set; }
        public virtual ICollection<ASR> ASR { get; set; }

        /// <summary>
        /// The definition of the set with that SID, or null.
        /// </summary>
        public AttributeDef GetAttributeDefByAttrDefSID(string attrDefSID)
        {
            // Takes the first ASR whose DefSID equals the argument; if none matches, the result is
            // null.
            return this.ASR.Where(x => x.DefSID == attrDefSID).Select(x => x.AttributeDef).FirstOrDefault();
        }

        /// <summary>
        /// The definitions that apply to items, sub-items or interactions, in ASR sequence order.
        /// </summary>
        public List<AttributeDef> GetAttributeDefsByASRApplyType(ASRApplyType applyType)
        {
            // ApplyType is compared as an int with the enum's value. OrderBy is stable, so entries
            // with equal Seq keep their collection order. No match gives an empty list, not null.
            return this.ASR.Where(x => x.ApplyType == (int)applyType).OrderBy(x => x.Seq).Select(x => x.AttributeDef).ToList();
        }
    }

    /// <summary>
    /// 属性定义
    /// </summary>
    public class AttributeDef
    {
        public AttributeDef()
        {
            this.ASR = new List<ASR>();
        }

        public string SID { get; set; }
        public string Name { get; set; }
        public string DefXml { get; set; }
        public AttriDefTypeWrapper Type { get; set; }
        public AttriApplyScopeWrapper ApplyScope { get; set; }
        public virtual ICollection<ASR> ASR { get; set; }
    }

    /// <summary>
    /// 属性定义类型包装类，可以实现枚举类型和int类型的相互转换
    /// </summary>
    public class AttriDefTypeWrapper
    {
        public AttriDefTypes EnumValue { get; set; }

        public int Value
        {
            get { return (int)this.EnumValue; }
            // Any int is accepted, including one that names no AttriDefTypes member; the cast does
            // not check it.
            set { this.EnumValue = (AttriDefTypes)value; }
        }

        /// <summary>
        /// The same as setting Value; for example, MakeFromIntValue(2).EnumValue is
        /// (AttriDefTypes)2.
        /// </summary>
        public static AttriDefTypeWrapper MakeFromIntValue(int value)
        {
            return new AttriDefTypeWrapper { Value = value };
        }

        public static implicit operator AttriDefTypeWrapper(AttriDefTypes t)
        {
            return new AttriDefTypeWrapper { EnumValue = t };
        }

        /// <summary>
        /// w must not be null, because reading EnumValue from a null wrapper throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator AttriDefTypes(AttriDefTypeWrapper w)
        {
            return w.EnumValue;
        }
    }
}
