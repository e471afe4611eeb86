/*
 * Identifies a selector type by its full type name and its assembly name. Equality and hashing use
 * only the type name, so two instances naming the same type from different assemblies count as
 * equal.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 题目集选择凭证选择子类
    /// </summary>
    public class ItemSetSelectorFamily
    {
        #region 构造函数

        public ItemSetSelectorFamily(string typeFullName, string typeAssemblyName)
        {
            TypeFullName = typeFullName;
            TypeAssemblyName = typeAssemblyName;
        }
        #endregion

        #region 属性
        public string Code
        {
            // Code is the full type name itself, so it shares that name's identity rule.
            get { return TypeFullName; }
        }

        /// <summary>
        /// 分配规则类
        /// </summary>
        public string TypeFullName { get; protected set; }

        /// <summary>
        /// 分配规则DLL名
        /// </summary>
        public string TypeAssemblyName { get; protected set; }
        #endregion

        #region 重写函数

        public override int GetHashCode()
        {
            // Hashes the full type name only, matching Equals. A null TypeFullName makes this
            // throw NullReferenceException.
            return this.TypeFullName.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance. The names are compared ordinally, and TypeAssemblyName is ignored.
            return obj != null && obj.GetType().Equals(this.GetType())
                && string.Equals((obj as ItemSetSelectorFamily).TypeFullName, this.TypeFullName);
        }
        #endregion
    }
}
