/*
 * Holds the small value types that describe display views. DisplayViewType keeps one shared
 * registry of view types keyed by name. The registry is static, so every caller in the process
 * sees the same set until CleanRegists empties it.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.SubSystem.CBT.Model.Assessment;
using TelleRio.SubSystem.CBT.Model.Paper;

namespace TelleRio.SubSystem.CBT.Model.DisplayView
{
    /// <summary>
    /// 展示视图路径：视图名（视图类型的名称）及视图所在的环境。
    /// </summary>
    public class DisplayViewPath
    {
        /// <summary>
        /// Both parts are stored as given and can be changed later through the public setters.
        /// </summary>
        public DisplayViewPath(string viewName, string viewEnvironment)
        {
            this.ViewName = viewName;
            this.ViewEnvironment = viewEnvironment;
        }

        public string ViewName { get; set; }

        public string ViewEnvironment { get; set; }
    }

    /// <summary>
    /// 展示视图数据上下文：页面的作答与标记，以及所在的试卷。
    /// </summary>
    public class DisplayViewDataContext
    {
        /// <summary>
        /// Pairs a page's reply with the paper that contains it. Neither argument is checked.
        /// </summary>
        public DisplayViewDataContext(PageDisplayViewReply viewReply, CBTPaperBase paper)
        {
            this.ViewReply = viewReply;
            this.Paper = paper;
        }

        public PageDisplayViewReply ViewReply { get; set; }

        public CBTPaperBase Paper { get; set; }
    }

    /// <summary>
    /// 展示视图数据请求：请求展示的测评、试卷和页面。
    /// </summary>
    public class DisplayViewDataRequest
    {
        /// <summary>
        /// Bundles what a data source needs in order to produce display data for one page.
        /// </summary>
        public DisplayViewDataRequest(CBTAssessmentBase assessment, CBTPaperBase paper, PageBase page)
        {
            this.Assessment = assessment;
            this.Paper = paper;
            this.Page = page;
        }

        public CBTAssessmentBase Assessment { get; set; }

        public CBTPaperBase Paper { get; set; }

        public PageBase Page { get; set; }
    }

    /// <summary>
    /// 展示视图类型，以名称标识。
    /// </summary>
    public class DisplayViewType
    {
        /// <summary>
        /// One registry is shared by the whole process. Dictionary is not synchronized, so
        /// registration and lookup from several threads must be coordinated by the caller.
        /// </summary>
        private static readonly DisplayViewTypeCollection types = new DisplayViewTypeCollection();

        public DisplayViewType(string name)
        {
            this.Name = name;
        }

        public string Name { get; protected set; }

        /// <summary>
        /// 已登记的展示视图类型，以名称为键。
        /// </summary>
        public static DisplayViewTypeCollection Types
        {
            get { return types; }
        }

        /// <summary>
        /// 清除已登记的展示视图类型。
        /// </summary>
        public static void CleanRegists()
        {
            // Empties the shared registry. Lookups after this find nothing until types are
            // registered again.
            types.Clear();
        }
    }

    /// <summary>
    /// 展示视图类型集合，以名称为键；同名再次登记时替换原类型。
    /// </summary>
    public class DisplayViewTypeCollection : Dictionary<string, DisplayViewType>
    {
        public void Regist(DisplayViewType type)
        {
            // Uses the indexer setter, so registering a type with an existing name replaces it
            // instead of throwing. A null name makes the Dictionary throw.
            this[type.Name] = type;
        }
    }
}
