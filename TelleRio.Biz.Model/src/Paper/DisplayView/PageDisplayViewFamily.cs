/*
 * Defines page display-view families, each identified by a code and carrying a display name,
 * together with a static registry keyed by code. The static constructor creates the registry and
 * registers the predefined Xslt family "01", so Familys already holds that entry when any static
 * member is first used. Equality and hashing use only Code, so two separately built instances with
 * the same code compare equal and IsXslt accepts either. More families can be added through Regist
 * or RegistRange on the shared collection.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.DisplayView {
    public class PageDisplayViewFamily {
        public class PageDisplayViewFamilyCollection : IEnumerable<PageDisplayViewFamily> {
            /// <summary>
            /// Keyed by Code. Regist uses Dictionary.Add, so registering a second family with an
            /// existing code throws ArgumentException, and a null code throws
            /// ArgumentNullException.
            /// </summary>
            private Dictionary<string, PageDisplayViewFamily> code_family_map;

            public PageDisplayViewFamily this[string code] {
                get { return GetByCode(code); }
            }

            public PageDisplayViewFamilyCollection() {
                this.code_family_map = new Dictionary<string, PageDisplayViewFamily>();
            }

            public void Clear() {
                this.code_family_map.Clear();
            }

            public bool ContainsByCode(string code) {
                return this.code_family_map.ContainsKey(code);
            }

            public PageDisplayViewFamily GetByCode(string code) {
                // Throws KeyNotFoundException for an unknown code, and the indexer does the same;
                // call ContainsByCode first when the code may be absent.
                return this.code_family_map[code];
            }

            public void Regist(PageDisplayViewFamily family) {
                this.code_family_map.Add(family.Code, family);
            }

            public void RegistRange(IEnumerable<PageDisplayViewFamily> familys) {
                // If a code is a duplicate, registration stops at that family, and the families
                // earlier in the range stay registered.
                foreach (PageDisplayViewFamily family in familys) {
                    Regist(family);
                }
            }
            public IEnumerator<PageDisplayViewFamily> GetEnumerator() {
                // Enumerates the dictionary's values, whose order is not guaranteed to match
                // registration order.
                return code_family_map.Values.GetEnumerator();
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return this.GetEnumerator();
            }
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so Xslt already exists
        /// when the constructor registers it.
        /// </summary>
        public static readonly PageDisplayViewFamily Xslt
            = new PageDisplayViewFamily("01", "Xslt视图");

        private static PageDisplayViewFamilyCollection familys;

        public static PageDisplayViewFamilyCollection Familys {
            get { return PageDisplayViewFamily.familys; }
            private set { PageDisplayViewFamily.familys = value; }
        }

        public static bool IsXslt(PageDisplayViewFamily pageDisplayViewFamily) {
            return PageDisplayViewFamily.Xslt.Equals(pageDisplayViewFamily);
        }

        static PageDisplayViewFamily() {
            PageDisplayViewFamily.Familys = new PageDisplayViewFamilyCollection();
            PageDisplayViewFamily.Familys.Regist(PageDisplayViewFamily.Xslt);
        }

        private string code;

        public string Code {
            get { return this.code; }
            set { this.code = value; }
        }

        private string name;

        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        public PageDisplayViewFamily(string code, string name) {
            this.Code = code;
            this.Name = name;
        }

        public override int GetHashCode() {
            // Matches Equals by hashing only Code. A null Code makes this throw
            // NullReferenceException.
            return this.Code.GetHashCode();
        }

        public override bool Equals(object obj) {
            // Requires the exact same runtime type, so a subclass instance with the same code is
            // not equal to a base instance.
            if (obj == null || !obj.GetType().Equals(this.GetType()))
                return false;
            return string.Equals((obj as PageDisplayViewFamily).Code, this.Code);
        }
    }
}
