/*
 * Keeps the registry that maps each comparison operator type to a stable family code, name and
 * alias, and creates operator instances from a family. A static constructor fills the shared
 * Familys collection once, before its first use, so lookups from OperatorBase.GetFamily, the
 * Family properties and OperatorFactory all see the same twelve entries. OperatorFactory writes
 * the code into saved strings, so each code-to-type pair must stay stable for saved operators to
 * load again.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Support.Specification.Operator
{
    using System.Diagnostics;
    using Support.Functions;
    using Match.Extends;
    /// <summary>
    /// 运算器家族。
    /// </summary>
    public class OperatorFamily
    {
        /// <summary>
        /// 运算器家族集合
        /// </summary>
        public class OperatorFamilyCollection : IEnumerable<OperatorFamily>
        {
            /// <summary>
            /// Primary index from family code to family, used when rebuilding operators from saved
            /// strings.
            /// </summary>
            private Dictionary<string, OperatorFamily> code_family_map;
            /// <summary>
            /// A second index over the same families, keyed by type full name, used to find the
            /// family of an operator instance.
            /// </summary>
            private Dictionary<string, OperatorFamily> typefullname_family_map;

            /// <summary>
            /// 以code作为索引。
            /// </summary>
            /// <param name="code">运算器家族的code</param>
            /// <returns>对应code的运算器家族。如果没找到，返回 null。</returns>
            public OperatorFamily this[string code]
            {
                // An unknown code gives null rather than throwing; a null code throws
                // ArgumentNullException from the dictionary.
                get { return GetByCode(code); }
            }

            /// <summary>
            /// 初始化 OperatorFamilyCollection 类 的新实例。
            /// </summary>
            public OperatorFamilyCollection()
            {
                code_family_map = new Dictionary<string, OperatorFamily>();
                typefullname_family_map = new Dictionary<string, OperatorFamily>();
            }

            /// <summary>
            /// 清空集合。
            /// </summary>
            public void Clear()
            {
                // Both maps are cleared together so they keep describing the same set of families.
                code_family_map.Clear();
                typefullname_family_map.Clear();
            }


            /// <summary>
            /// 是否包含指定code的家族？
            /// </summary>
            /// <param name="code">家族code。</param>
            /// <returns>是否包含？</returns>
            public bool ContainsByCode(string code)
            {
                return code_family_map.ContainsKey(code);
            }

            /// <summary>
            /// 根据指定的顺序编码获取运算器家族。
            /// </summary>
            /// <param name="code">顺序编码。</param>
            /// <returns>对应code的运算器家族。如果没找到，返回 null。</returns>
            public OperatorFamily GetByCode(string code)
            {
                return code_family_map.ContainsKey(code) ? code_family_map[code] : null;
            }

            /// <summary>
            /// 根据指定的类型全名获取运算器家族。
            /// </summary>
            /// <param name="typeFullName">类型全名（命名空间+类名）。</param>
            /// <returns>对应typefullname的运算器家族。如果没找到，返回 null。</returns>
            public OperatorFamily GetByTypeFullName(string typeFullName)
            {
                // A missing name gives null, which callers such as the Family properties pass on
                // unchanged.
                return typefullname_family_map.ContainsKey(typeFullName) ? typefullname_family_map[typeFullName] : null;
            }

            /// <summary>
            /// 根据类型获取运算器对应的家族。
            /// </summary>
            /// <typeparam name="T">运算器类型。</typeparam>
            /// <returns>返回运算器对应的家族。</returns>
            public OperatorFamily GetByType<T>() where T : OperatorBase
            {
                // Resolves T by its type full name, so the result is null for an operator type
                // that is not registered.
                return Familys.GetByTypeFullName(ReflectHelper.GetTypeFullName<T>());
            }

            /// <summary>
            /// 寄存指定的运算器家族。
            /// </summary>
            /// <param name="family">待寄存的运算器家族。</param>
            public void Regist(OperatorFamily family)
            {
                // Dictionary.Add throws ArgumentException when the code or type full name is
                // already present, so each code and each operator type can be registered only
                // once. Names and aliases may repeat, as "包含" does for OPER_FAMI_0007 and
                // OPER_FAMI_0012.
                code_family_map.Add(family.Code, family);
                // Both maps must receive every family so that code lookups and type lookups agree.
                typefullname_family_map.Add(family.TypeFullName, family);
            }

            /// <summary>
            /// 寄存指定的运算器家族集合。
            /// </summary>
            /// <param name="familys">待寄存的运算器家族集合。</param>
            public void RegistRange(IEnumerable<OperatorFamily> familys)
            {
                // Entries are added one by one in enumeration order, so a duplicate stops the loop
                // with the earlier entries already registered.
                foreach (var family in familys)
                {
                    Regist(family);
                }
            }

            #region IEnumerable<OperatorFamily> 成员

            public IEnumerator<OperatorFamily> GetEnumerator()
            {
                // The dictionary's value enumerator is boxed and cast to the generic interface it
                // implements; enumeration order follows the dictionary, not the code order.
                return (IEnumerator<OperatorFamily>)code_family_map.Values.GetEnumerator();
            }

            #endregion

            #region IEnumerable 成员

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// 运算器家族集合。
        /// </summary>
        public static OperatorFamilyCollection Familys
        {
            // The setter is private, so the collection instance never changes after the static
            // constructor, though Regist and Clear can still change its contents.
            get;
            private set;
        }

        static OperatorFamily()
        {
            // The static constructor runs before the first access to any static member, so Familys
            // is populated before any lookup.
            Familys = new OperatorFamilyCollection();
            InitFamilys();
        }

        /// <summary>
        /// 初始化家族。
        /// </summary>
        private static void InitFamilys()
        {
            // Clearing first makes the Regist calls below start from empty maps.
            Familys.Clear();
            // Each entry pairs a fixed code with an operator type; the name is the description
            // shown to users, and the alias is a short symbol such as "=".
            Familys.Regist(new OperatorFamily("OPER_FAMI_0001", "等于(字符串)", "=",
                ReflectHelper.GetTypeFullName<StringEqualMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringEqualMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0002", "等于(整数)", "=",
                ReflectHelper.GetTypeFullName<IntegerEqualMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<IntegerEqualMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0003", "等于(浮点数)", "=",
                ReflectHelper.GetTypeFullName<FloatEqualMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<FloatEqualMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0004", "等于(日期时间)", "=",
                ReflectHelper.GetTypeFullName<DateTimeEqualMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<DateTimeEqualMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0005", "等于(无序字符串列表)", "=",
                ReflectHelper.GetTypeFullName<StringListEqualMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringListEqualMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0006", "等于(有序字符串列表)", "=",
                ReflectHelper.GetTypeFullName<StringListOrderEqualMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringListOrderEqualMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0007", "包含(字符串)", "包含",
                ReflectHelper.GetTypeFullName<StringContainMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringContainMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0008", "等于其中之一(字符串)", "等于其中之一",
                ReflectHelper.GetTypeFullName<StringEqualInMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringEqualInMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0009", "包含其中之一(字符串)", "包含其中之一",
                ReflectHelper.GetTypeFullName<StringContainInMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringContainInMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0010", "忽略(总是对的)", "忽略",
                ReflectHelper.GetTypeFullName<RightIgnoreMatchOperator>(),
                 ReflectHelper.GetTypeAssemblyName<RightIgnoreMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0011", "被包含", "被包含",
                ReflectHelper.GetTypeFullName<StringListEqualSubSetMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringListEqualSubSetMatchOperator>()));

            Familys.Regist(new OperatorFamily("OPER_FAMI_0012", "包含(列表包含列表)", "包含",
                ReflectHelper.GetTypeFullName<StringListContainMatchOperator>(),
                ReflectHelper.GetTypeAssemblyName<StringListContainMatchOperator>()));

        }


        /// <summary>
        /// 生成运算器实例。
        /// </summary>
        /// <param name="family">对应的运算家族。</param>
        /// <returns>
        /// 返回对应的运算器实例。如果查找失败，返回 null。
        /// </returns>
        public static OperatorBase MakeOperator(OperatorFamily family)
        {
            Debug.Assert(family != null);
            // The family's stored assembly name and type full name decide which type
            // InstanceHelper.Create builds, so both must name a type derived from OperatorBase.
            return InstanceHelper.Create<OperatorBase>(family.TypeAssemblyName, family.TypeFullName);
        }

        /// <summary>
        /// 根据运算器家族code生成运算器。
        /// </summary>
        /// <param name="familyCode">运算器家族code。</param>
        /// <returns>
        /// 返回对应的运算器实例。如果查找失败，返回 null。
        /// </returns>
        public static OperatorBase MakeOperatorByCode(string familyCode)
        {
            // For example, "OPER_FAMI_0002" resolves to the IntegerEqualMatchOperator family and
            // then to a new instance of that type.
            OperatorFamily family = Familys[familyCode];
            return family == null ? null : MakeOperator(family);
        }

        /// <summary>
        /// 获取或设置一个值，用以表示编号。
        /// </summary>
        public string Code
        {
            // The registry key, and the value stored in saved operator strings.
            get;
            set;
        }

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 别名。
        /// </summary>
        public string Alias
        {
            get;
            set;
        }

        /// <summary>
        /// 类型命名空间及全名。
        /// </summary>
        public string TypeFullName
        {
            // The second registry key, compared with GetType().FullName of operator instances, so
            // it must match the runtime type name exactly, including the namespace.
            get;
            set;
        }

        /// <summary>
        /// 类型所在的程序集。
        /// </summary>
        public string TypeAssemblyName
        {
            // Passed with TypeFullName to InstanceHelper.Create when building an instance.
            get;
            set;
        }

        /// <summary>
        /// 初始化 OperatorFamily 类 的新实例。
        /// </summary>
        public OperatorFamily()
        {
        }

        /// <summary>
        /// 初始化 OperatorFamily 类 的新实例。
        /// </summary>
        /// <param name="code">相应运算器家族编号。</param>
        /// <param name="name">相应运算器家族名称。</param>
        /// <param name="alias">别名。</param>
        /// <param name="typeFullName">类型命名空间及全名。</param>
        /// <param name="typeAssemblyName">类型所在的程序集。</param>
        public OperatorFamily(string code, string name, string alias, string typeFullName, string typeAssemblyName)
            : this()
        {
            // Values are stored as given; registering the family takes a separate call to Regist.
            Code = code;
            Name = name;
            Alias = alias;
            TypeFullName = typeFullName;
            TypeAssemblyName = typeAssemblyName;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing by Code alone agrees with Equals, which also compares only Code; a null Code
            // throws NullReferenceException here.
            return Code.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Two families are equal when they have the same runtime type and the same Code under
            // ordinal comparison, even if their names, aliases or type names differ.
            return obj != null && obj.GetType().Equals(this.GetType()) && string.Equals((obj as OperatorFamily).Code, this.Code);
        }

        /// <summary>
        /// 获取描述。
        /// </summary>
        /// <returns>返回显示给用户的描述。</returns>
        public string GetDescription()
        {
            // The description shown to users is the Name, for example "等于(整数)" for OPER_FAMI_0002.
            return Name;
        }
    }
}
