/*
 * Records one exam run as a set of page references plus an ordered collection of executed
 * operations. Both collections are created empty in the constructor and can be replaced only by
 * subclasses, so outside callers work through AddPage, ContainsPage and the Enum methods. AddPage
 * refuses a reference that MatchRefer reports as already present. The resource methods go through
 * every execute and ask it for its resource, then either collect those resources or test them
 * against a set of resource families.
 */
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Refer;
using static TelleRio.Biz.Model.Resource.ResourceFamily;
using TelleRio.Infrastructure.DataType;
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Timeline
{
    /// <summary>
    /// 表示一次考试时间轴：记录一次考试的过程。
    /// </summary>
    public class Timeline
    {
        private string sid = null;
        private string name = null;
        private PageReferSet pageRefers = null;
        private TimelineExecuteCollection timelineExecutes = null;

        /// <summary>
        /// 构造新的考试时间轴实例。
        /// </summary>
        /// <param name="name">名称</param>
        public Timeline(string name)
            : this(MakeSID(), name)
        {
        }
        /// <summary>
        /// 构造新的考试时间轴实例。
        /// </summary>
        /// <param name="sid">标识（不能为空）。</param>
        /// <param name="name">名称</param>
        public Timeline(string sid, string name)
        {
            this.SID = sid;
            this.Name = name;

            // Created here so that every count and lookup below can rely on a non-null set.
            this.PageRefers = new PageReferSet();

            this.TimelineExecutes = new TimelineExecuteCollection();
        }

        /// <summary>
        /// 使当前产生一个 SID（系统唯一标识）。
        /// </summary>
        /// <returns></returns>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }
        /// <summary>
        /// 获取或设置 SID（系统唯一标识）。
        /// </summary>
        public string SID
        {
            get
            {
                return this.sid;
            }
            protected set
            {
                this.sid = value;
            }
        }
        /// <summary>
        /// 获取或设置名称。
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// 获取或设置一次考试时间轴里的试卷运作引用列表。
        /// </summary>
        public PageReferSet PageRefers
        {
            get
            {
                return this.pageRefers;
            }
            protected set
            {
                this.pageRefers = value;
            }
        }
        /// <summary>
        /// 获取或设置一次考试时间轴里的操作。
        /// </summary>
        public TimelineExecuteCollection TimelineExecutes
        {
            get
            {
                return this.timelineExecutes;
            }
            protected set
            {
                this.timelineExecutes = value;
            }
        }

        /// <summary>
        /// 获取当前一次考试时间轴里运作的试卷个数。
        /// </summary>
        /// <returns></returns>
        public int GetPageCount()
        {
            return this.PageRefers.Count;
        }
        /// <summary>
        /// 获取是否当前考试时间轴里存在运作的试卷（如果返回真则说明存在Page则可用于考试。）
        /// </summary>
        /// <returns></returns>
        public bool HasPages()
        {
            // True as soon as one page reference has been added; an empty timeline has no page to
            // run.
            return this.PageRefers.Count > 0;
        }
        /// <summary>
        /// 添加试卷运作记录到当前一次考试的时间轴里。
        /// </summary>
        /// <param name="pageRefer"></param>
        public void AddPage(PageReferBase pageRefer)
        {
            // A reference that matches one already held raises a plain Exception, so each
            // reference in the set is distinct under MatchRefer.
            if (this.ContainsPage(pageRefer)) { throw new Exception(); }

            this.PageRefers.Add(pageRefer);
        }
        /// <summary>
        /// 获取当前试卷运作引用是否：此考试时间轴 包含 特定试卷运作引用。
        /// </summary>
        /// <param name="pageRefer"></param>
        /// <returns></returns>
        public bool ContainsPage(PageReferBase pageRefer)
        {
            foreach (PageReferBase aPageRefer in this.PageRefers)
            {
                // Matching is decided by each held reference's own MatchRefer and not by object
                // identity. The loop stops at the first match.
                if (aPageRefer.MatchRefer(pageRefer)) return true;
            }

            return false;
        }
        /// <summary>
        /// 获取是否：此考试时间轴 包含 特定试卷标识的 试卷运作引用。
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public bool ContainsPage(string pageSID)
        {
            foreach (PageReferBase aPageRefer in this.EnumPages())
            {
                // Only PageIdentifierRefer entries are checked; any other kind of reference is
                // never matched by SID here. String == compares ordinally and is case-sensitive,
                // so "P1" does not match "p1".
                if (aPageRefer is PageIdentifierRefer && ((PageIdentifierRefer)aPageRefer).PageSID == pageSID)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// 枚举出一次考试时间轴中运作的试卷。
        /// </summary>
        public IEnumerable<PageReferBase> EnumPages()
        {
            return this.PageRefers;
        }
        /// <summary>
        /// 枚举出一次考试时间轴中记录的操作。
        /// </summary>
        public IEnumerable<TimelineExecuteBase> EnumTimelineExecutes()
        {
            return this.TimelineExecutes;
        }

        /// <summary>
        /// 枚举出当前一次考试时间轺记录的资源。
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ITimelineResource> EnumTimelineResources()
        {
            List<ITimelineResource> timelineResources = new List<ITimelineResource>();

            foreach (TimelineExecuteBase timelineExecute in this.TimelineExecutes)
            {
                // No null filter is applied, so the list holds one entry per execute, in order,
                // including any null resource an execute returns.
                timelineResources.Add(timelineExecute.GetExecuteResource());
            }

            return timelineResources;
        }
        /// <summary>
        /// 获取是否：指定资源族集合 存在 时间轴中操作的资源（如果返回真则说明存在操作的资源时间轴中有操作匹配指定的资源缺）。
        /// </summary>
        /// <param name="resourceFamilys">指定的资源族 集合。</param>
        /// <returns></returns>
        public bool ExistsTimelineResource(ResourceFamilyCollection resourceFamilys)
        {
            // A null family set is rejected up front rather than producing a
            // NullReferenceException inside the loop.
            if (resourceFamilys == null) { throw new ArgumentNullException("resourceFamilys"); }

            ITimelineResource timelineResource;

            foreach (TimelineExecuteBase timelineExecute in this.TimelineExecutes)
            {
                timelineResource = timelineExecute.GetExecuteResource();
                // Executes that carry no resource are skipped, so they can never cause a match.
                if (timelineResource == null) continue;

                if (resourceFamilys.Exists(timelineResource.GetTimelineResourceFamily())) return true;
            }

            return false;
        }
    }
}
