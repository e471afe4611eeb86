using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Struct;

namespace TelleRio.SubSystem.CBT.Model.Paper
{
    /// <summary>
    /// 考试试卷基类：在书卷之上给出试卷结构、页面、关系和元素查询。
    /// </summary>
    public abstract class CBTPaperBase : PaperBase
    {
        /// <summary>
        /// 获取试卷结构。
        /// </summary>
        public abstract PaperStruct GetPaperStruct();

        /// <summary>
        /// 获取试卷页面规范。
        /// </summary>
        public abstract PaperPage GetPaperPage();

        /// <summary>
        /// 获取试卷关系。
        /// </summary>
        public abstract PaperRelation GetPaperRelation();

        /// <summary>
        /// 获取试卷元素查询器。
        /// </summary>
        public abstract ICBTPaperElementQuery GetPaperElementQuery();
    }
}
