using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Relation
{
    /// <summary>
    /// 小节相对页索引的列表
    /// </summary>
    public class SectionPageMappingList : List<SectionPageMapping>, ISectionPageMappingCollection
    {
    }
}
