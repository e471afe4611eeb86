using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Relation
{
    /// <summary>
    /// 试卷关系：节结构与页面的对应。
    /// </summary>
    public class PaperRelation
    {
        public PaperRelation(SectionPageRelation sectionPageRelation)
        {
            this.SectionPageRelation = sectionPageRelation;
        }

        public SectionPageRelation SectionPageRelation { get; protected set; }
    }

    /// <summary>
    /// 小节与页面的一个对应
    /// </summary>
    public class SectionPageMapping
    {
        public SectionPageMapping(SectionStructReferBase sectionStructRefer, PageReferBase pageRefer)
        {
            this.SectionStructRefer = sectionStructRefer;
            this.PageRefer = pageRefer;
        }

        public SectionStructReferBase SectionStructRefer { get; set; }

        public PageReferBase PageRefer { get; set; }
    }

    public interface ISectionPageMappingCollection : IEnumerable<SectionPageMapping>
    {
    }

    /// <summary>
    /// 小节与页面的对应关系
    /// </summary>
    public class SectionPageRelation
    {
        private SectionPageMappingList mappings = new SectionPageMappingList();

        public void AddMapping(SectionPageMapping mapping)
        {
            this.mappings.Add(mapping);
        }

        public void InitMappings(IEnumerable<SectionPageMapping> mappings)
        {
            this.mappings.Clear();
            this.mappings.AddRange(mappings);
        }

        public IEnumerable<SectionPageMapping> EnumMappings()
        {
            return this.mappings;
        }

        /// <summary>
        /// 页面所属的节结构；页面没有对应时返回 null。
        /// </summary>
        public SectionStruct GetSectionStruct(string pageSID, ISectionStructCollection sectionStructs, IPageSet pageSet)
        {
            foreach (SectionPageMapping mapping in this.mappings)
            {
                PageBase page = mapping.PageRefer.GetReferPage(pageSet);
                if (page != null && Identifier.EqualSID(page.GetSID(), pageSID))
                {
                    return mapping.SectionStructRefer.GetReferSectionStruct(sectionStructs);
                }
            }
            return null;
        }
    }
}
