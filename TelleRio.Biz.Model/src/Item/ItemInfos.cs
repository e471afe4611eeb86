/*
 * Plain data records for items: attribute values, attribute sets, libraries, users and resources,
 * plus small enums for resource type, layout, text entry and document type. CyraVanDocTypeWrapper
 * exposes a CyraVanDocType both as an int through Value and as the enum through EnumValue. It
 * converts implicitly both ways. ItemFamilyCodes lists the item-type codes whose sub-item count is
 * fixed.
 */
using System;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 属性值记录（数据库行）：按值类型存于对应字段
    /// </summary>
    public class AttributeVal
    {
        public string SID { get; set; }
        public string RelateSID { get; set; }
        public string AttributeSID { get; set; }
        public string StringVal { get; set; }
        public decimal? NumeralVal { get; set; }
        public DateTime? DateTimeVal { get; set; }
        public byte[] BinaryVal { get; set; }
    }

    /// <summary>
    /// 题目所属的属性集
    /// </summary>
    public class AttributeSetInfo
    {
        public string SID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// 题目所属的题库
    /// </summary>
    public class LibInfo
    {
        public string SID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// 创建人、修改人
    /// </summary>
    public class UserInfo
    {
        public string SID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// 题目资源
    /// </summary>
    public class ItemResource
    {
        public string SID { get; set; }
        public string Name { get; set; }
        public ItemResourceTypeWrapper Type { get; set; }
        public DateTime CreateDate { get; set; }
        public string Extension { get; set; }
        public long Size { get; set; }
        public string ItemSID { get; set; }
        public string SubItemSID { get; set; }
        public byte[] Data { get; set; }
    }

    public enum ItemResourceType
    {
        Image = 0,
        Swf = 1,
        FileOperationMarkFile = 2
    }

    public enum LayoutDirection
    {
        Vertical = 0,
        Horizontal = 1
    }

    public enum TextEntryType
    {
        NoConstraint = 0,
        Integer = 1,
        Float = 2
    }

    /// <summary>
    /// 文档编辑交互的文档类型
    /// </summary>
    public enum CyraVanDocType
    {
        Diagram = 0
    }

    public class CyraVanDocTypeWrapper
    {
        /// <summary>
        /// An unset field holds 0, which is Diagram, so a new wrapper starts as Diagram.
        /// </summary>
        private CyraVanDocType _t;

        public int Value
        {
            get { return (int)_t; }
            // The int is cast without a range check, so any number is stored, including ones with
            // no named member.
            set { _t = (CyraVanDocType)value; }
        }

        public CyraVanDocType EnumValue
        {
            get { return _t; }
            set { _t = value; }
        }

        public static implicit operator CyraVanDocTypeWrapper(CyraVanDocType t)
        {
            return new CyraVanDocTypeWrapper { EnumValue = t };
        }

        public static implicit operator CyraVanDocType(CyraVanDocTypeWrapper w)
        {
            // A null wrapper converts to Diagram instead of throwing.
            if (w == null) return CyraVanDocType.Diagram;
            return w.EnumValue;
        }

        public static CyraVanDocTypeWrapper MakeFromIntValue(int value)
        {
            // Same as assigning Value, so it performs no range check either.
            return new CyraVanDocTypeWrapper { Value = value };
        }
    }

    /// <summary>
    /// 题型编码表
    /// </summary>
    public static class ItemFamilyCodes
    {
        /// <summary>
        /// 子题数量不能改变的题型：新建时带一个默认小题（复合题"09"除外）
        /// </summary>
        public static readonly string[] ForbidNewSubFamliyCodes = { "01", "02", "03", "04", "05", "06", "07", "08", "10", "11", "12" };
    }
}
