/*
 * Attribute that tags a property or field with its column name plus key and nullability notes.
 * Name is set only by the constructor; the other settings are optional named arguments.
 */
using System;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    /// <summary>
    /// 实体属性与数据库表字段的映射说明
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SQLFieldMapAttribute : Attribute
    {
        public SQLFieldMapAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
        public string Description { get; set; }
        public bool IsPrimaryKey { get; set; }
        /// <summary>
        /// Unlike the other settings, this one defaults to true, so a column counts as nullable
        /// unless IsNullable = false is given.
        /// </summary>
        public bool IsNullable { get; set; } = true;
        public bool IsForeignKey { get; set; }
        public string ForeignKeyRefs { get; set; }
    }
}
