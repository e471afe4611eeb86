/*
 * Keeps static registries of resource families: one collection for all families, others grouped by
 * usage such as download, capture and playback and by media type, plus an optional Default. The
 * static constructor calls CleanRegists, so every registry exists before first use, and
 * CleanRegists can later replace them all with empty ones. Families compare equal by Code alone,
 * and each registry finds entries by Code or by Name with leading dots ignored.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Resource
{
    /// <summary>
    /// 资源族（资源的文件类别，名称即扩展名），由 resourceConfigSection 配置登记
    /// </summary>
    public class ResourceFamily
    {
        public static ResourceFamilyCollection Familys { get; private set; }
        public static ResourceFamilyCollection Downloads { get; private set; }
        public static ResourceFamilyCollection AudioCaptures { get; private set; }
        public static ResourceFamilyCollection AudioPlays { get; private set; }
        public static ResourceFamilyCollection VideoPlays { get; private set; }
        public static ResourceFamilyCollection Texts { get; private set; }
        public static ResourceFamilyCollection Images { get; private set; }
        public static ResourceFamilyCollection Audios { get; private set; }
        public static ResourceFamilyCollection Videos { get; private set; }
        public static ResourceFamilyCollection Controls { get; private set; }

        /// <summary>
        /// 缺省资源族
        /// </summary>
        public static ResourceFamily Default { get; set; }

        static ResourceFamily()
        {
            CleanRegists();
        }

        /// <summary>
        /// 清除全部登记（含缺省资源族）
        /// </summary>
        public static void CleanRegists()
        {
            // Each registry is replaced with a new instance, so any reference to an old collection
            // held elsewhere keeps its earlier contents.
            Familys = new ResourceFamilyCollection();
            Downloads = new ResourceFamilyCollection();
            AudioCaptures = new ResourceFamilyCollection();
            AudioPlays = new ResourceFamilyCollection();
            VideoPlays = new ResourceFamilyCollection();
            Texts = new ResourceFamilyCollection();
            Images = new ResourceFamilyCollection();
            Audios = new ResourceFamilyCollection();
            Videos = new ResourceFamilyCollection();
            Controls = new ResourceFamilyCollection();
            Default = null;
        }

        public string Code { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }

        public ResourceFamily(string code, string name, string desc)
        {
            this.Code = code;
            this.Name = name;
            this.Desc = desc;
        }

        public override int GetHashCode()
        {
            // Hashes on Code only, matching Equals, so families with the same Code but a different
            // Name or Desc are treated as equal in hash-based collections.
            return this.Code == null ? 0 : this.Code.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // string.Equals compares ordinally and case-sensitively, and two null Codes count as
            // equal.
            return obj is ResourceFamily && string.Equals(((ResourceFamily)obj).Code, this.Code);
        }

        public class ResourceFamilyCollection : IEnumerable<ResourceFamily>
        {
            private readonly List<ResourceFamily> familys = new List<ResourceFamily>();

            /// <summary>
            /// 按代码取资源族，未登记时抛出 KeyNotFoundException
            /// </summary>
            public ResourceFamily this[string code]
            {
                get
                {
                    // Code matching is ordinal and case-sensitive; when Codes are duplicated, the
                    // first registered family is returned.
                    ResourceFamily family = this.familys.Find(f => string.Equals(f.Code, code));
                    if (family == null)
                    {
                        throw new KeyNotFoundException(code);
                    }
                    return family;
                }
            }

            public void Regist(ResourceFamily family)
            {
                // There is no duplicate check, so the same family or Code can be registered twice.
                this.familys.Add(family);
            }

            public bool ContainsByCode(string code)
            {
                return this.familys.Exists(f => string.Equals(f.Code, code));
            }

            public bool Exists(ResourceFamily family)
            {
                // A null family gives false; otherwise the test is by Code, so a different object
                // with the same Code counts as present.
                return family != null && this.ContainsByCode(family.Code);
            }

            /// <summary>
            /// 按名称（扩展名，不分大小写，可不带点）取资源族，未登记时为 null
            /// </summary>
            public ResourceFamily GetByName(string name)
            {
                // Leading dots are stripped on both sides and case is ignored, so ".MP3" finds a
                // family named "mp3" or ".mp3"; families with a null Name are skipped.
                string key = name == null ? null : name.TrimStart('.');
                return this.familys.Find(f => f.Name != null && string.Equals(f.Name.TrimStart('.'), key, System.StringComparison.OrdinalIgnoreCase));
            }

            public IEnumerator<ResourceFamily> GetEnumerator()
            {
                return this.familys.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
