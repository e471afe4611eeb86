/*
 * Defines item display-view families as code-keyed values, with a static registry that the static
 * constructor fills with a single Xslt family under code 01. Two families are equal when they
 * share the exact runtime type and Code, and the hash uses Code alone. The nested collection wraps
 * a dictionary keyed by code and serves lookups through Familys.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.DisplayView
{
    /// <summary>
    /// 题对显示视图族
    /// </summary>
    public class ItemDisplayViewFamily
    {
        /// <summary>
        /// Xslt视图
        /// </summary>
        public static readonly ItemDisplayViewFamily Xslt;
        private static ItemDisplayViewFamilyCollection familyCollection;

        public static ItemDisplayViewFamilyCollection Familys { get => familyCollection; private set => familyCollection = value; }

        public static bool IsXslt(ItemDisplayViewFamily itemDisplayViewFamily)
        {
            // Goes through Equals, so any instance of the same exact type with code 01 counts as
            // Xslt, not only the static one. A null argument gives false.
            return ItemDisplayViewFamily.Xslt.Equals(itemDisplayViewFamily);
        }

        static ItemDisplayViewFamily()
        {
            // Xslt must exist before it is registered, so these statements must stay in this
            // order.
            Xslt = new ItemDisplayViewFamily("01", "Xslt视图");
            Familys = new ItemDisplayViewFamilyCollection();

            Familys.Regist(Xslt);
        }
        private string familyCode;
        public string Code { get => familyCode; set => familyCode = value; }
        private string familyName;
        public string Name { get => familyName; set => familyName = value; }

        public ItemDisplayViewFamily(string code, string name)
        {
            this.Code = code;
            this.Name = name;
        }

        public override int GetHashCode()
        {
            // A null Code makes this throw NullReferenceException.
            return this.Code.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Because the types must match exactly, a derived-class instance never equals a base
            // instance, even when both have the same Code.
            return obj.GetType().Equals(this.GetType()) && string.Equals((obj as ItemDisplayViewFamily).Code, this.Code);
        }

        public class ItemDisplayViewFamilyCollection : IEnumerable<ItemDisplayViewFamily>
        {
            public ItemDisplayViewFamily this[string code]
            {
                get
                {
                    return this.GetByCode(code);
                }
            }

            /// <summary>
            /// The key is the family's Code at registration time, so changing a family's Code later
            /// does not move its entry in this map.
            /// </summary>
            private Dictionary<string, ItemDisplayViewFamily> code_family_map;

            public ItemDisplayViewFamilyCollection()
            {
                this.code_family_map = new Dictionary<string, ItemDisplayViewFamily>();
            }

            public void Clear()
            {
                this.code_family_map.Clear();
            }

            public bool ContainsByCode(string code)
            {
                return this.code_family_map.ContainsKey(code);
            }

            public ItemDisplayViewFamily GetByCode(string code)
            {
                // An unknown code throws KeyNotFoundException, so callers unsure of a code should
                // check ContainsByCode first.
                return this.code_family_map[code];
            }

            /// <summary>
            /// 注册题对视图族
            /// </summary>
            /// <param name="family"></param>
            public void Regist(ItemDisplayViewFamily family)
            {
                // Dictionary.Add throws ArgumentException on a code that is already registered and
                // ArgumentNullException on a null code.
                this.code_family_map.Add(family.Code, family);
            }

            /// <summary>
            /// 批量注册
            /// </summary>
            /// <param name="familys"></param>
            public void RegistRange(IEnumerable<ItemDisplayViewFamily> familys)
            {
                // A duplicate stops the loop with an exception, and the families before it stay
                // registered.
                foreach (var item in familys)
                {
                    this.Regist(item);
                }
            }

            public IEnumerator<ItemDisplayViewFamily> GetEnumerator()
            {
                return this.code_family_map.Values.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
