/*
 * Describes a named timing segment, made up of an SID, a duration with optional minimum and
 * maximum limits, an ordered page-reference sequence and a collection of accumulated refers. Both
 * constructors create fresh empty collections, and the parameterless one also generates a new SID
 * and empty time values. AddPage and AddPages reject any reference that an existing entry matches
 * through MatchRefer, while InitPages replaces the whole list without that check. Lookups by SID,
 * GetFirstPageSID and GetPageSIDs consider only identifier references.
 * ConvertToPageIdentifierRefers builds a separate bundle in which relative references have been
 * resolved against a page set.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Timing.Refer;

namespace TelleRio.Biz.Model.Paper.Timing.Bundle
{
    /// <summary>
    /// v3.0加入，表示一个时段定义，同一时段ID可能被多个单元引用
    /// </summary>
    public class TimingBundle
    {
        /// <summary>
        /// 构造一个时段ID
        /// </summary>
        /// <returns></returns>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        // 时段本身的ID
        private string innerSID;
        public string SID
        {
            get { return this.innerSID; }
            // With a protected setter, the SID can only change after construction from within this
            // class or a subclass.
            protected set { this.innerSID = value; }
        }

        private string innerName;
        public string Name
        {
            get { return this.innerName; }
            set { this.innerName = value; }
        }

        // 外部使用时，获取这个属性后，要防止直接修改
        private TimeValue innerDuration;
        public TimeValue Duration
        {
            get { return this.innerDuration; }
            set { this.innerDuration = value; }
        }

        // 外部使用时，获取这个属性后，要防止直接修改
        private TimeValue innerMinDurationLimit;
        public TimeValue MinDurationLimit
        {
            get { return this.innerMinDurationLimit; }
            set { this.innerMinDurationLimit = value; }
        }

        // 外部使用时，获取这个属性后，要防止直接修改
        private TimeValue innerMaxDurationLimit;
        public TimeValue MaxDurationLimit
        {
            get { return this.innerMaxDurationLimit; }
            set { this.innerMaxDurationLimit = value; }
        }

        // 外部使用时，获取这个属性后，要不能直接修改
        // 只包含试卷单元的页面组成的页面列表（页面序列，有顺序，可能重复）
        private PageReferList innerPageRefers;
        public PageReferList PageRefers
        {
            get { return this.innerPageRefers; }
            protected set { this.innerPageRefers = value; }
        }

        // 外部使用时，获取这个属性后，要不能直接修改
        // 引用此时段的所有试卷单元的对此时段累积的负责度（次数和累计时间）
        private TimingBundleReferCollection innerAccumulativeRefers;
        public TimingBundleReferCollection AccumulativeRefers
        {
            get { return this.innerAccumulativeRefers; }
            protected set { this.innerAccumulativeRefers = value; }
        }

        /// <summary>
        /// The limits start as TimeValue.Empty rather than null, and HasMinDurationLimit and
        /// HasMaxDurationLimit treat both of these the same way, as meaning no limit.
        /// </summary>
        public TimingBundle()
        {
            this.PageRefers = new PageReferList();
            this.AccumulativeRefers = new TimingBundleReferCollection();

            this.SID = MakeSID();
            this.Name = string.Empty;
            this.Duration = TimeValue.Empty;
            this.MinDurationLimit = TimeValue.Empty;
            this.MaxDurationLimit = TimeValue.Empty;
        }

        /// <summary>
        /// The arguments are stored as given, with no null check and no Clone call, so the caller's
        /// TimeValue objects are shared with this bundle.
        /// </summary>
        public TimingBundle(string sid, string name, TimeValue duration, TimeValue minDurationLimit, TimeValue maxDurationLimit)
        {
            this.PageRefers = new PageReferList();
            this.AccumulativeRefers = new TimingBundleReferCollection();

            this.SID = sid;
            this.Name = name;
            this.Duration = duration;
            this.MinDurationLimit = minDurationLimit;
            this.MaxDurationLimit = maxDurationLimit;
        }

        // 获取时段的SID
        public string GetSID()
        {
            return this.SID;
        }

        /// <summary>
        /// A limit counts only when it is non-null and TimeValue.IsEmpty reports it as not empty,
        /// so null and TimeValue.Empty both give false.
        /// </summary>
        public bool HasMinDurationLimit()
        {
            if (this.MinDurationLimit == null)
            {
                return false;
            }

            return !TimeValue.IsEmpty(this.MinDurationLimit);
        }

        public bool HasMaxDurationLimit()
        {
            if (this.MaxDurationLimit == null)
            {
                return false;
            }

            return !TimeValue.IsEmpty(this.MaxDurationLimit);
        }

        /// <summary>
        /// 时长管理相关操作集合
        /// </summary>
        public IPageReferCollection GetPageRefers()
        {
            return this.PageRefers;
        }

        public int GetPageCount()
        {
            return this.PageRefers.Count;
        }

        public bool HasPages()
        {
            return (this.PageRefers.Count > 0);
        }

        /// <summary>
        /// Clear runs first and AddRange skips the ContainsPage check, so unlike AddPage this can
        /// store references that match each other.
        /// </summary>
        public void InitPages(IEnumerable<PageReferBase> pageRefers)
        {
            this.PageRefers.Clear();

            this.PageRefers.AddRange(pageRefers);
        }

        public void AddPage(PageReferBase pageRefer)
        {
            // A matching reference is refused with a plain Exception that carries no message, so
            // callers that need to avoid it should call ContainsPage first.
            if (this.ContainsPage(pageRefer))
            {
                throw new Exception();
            }

            this.PageRefers.Add(pageRefer);
        }

        /// <summary>
        /// Each item goes through AddPage. A match, whether with an existing page or with an
        /// earlier item in the same input, throws partway through and leaves the items before it
        /// already added.
        /// </summary>
        public void AddPages(IEnumerable<PageReferBase> pageRefers)
        {
            foreach (PageReferBase pageRefer in pageRefers)
            {
                this.AddPage(pageRefer);
            }
        }

        /// <summary>
        /// 是否包含页面引用
        /// </summary>
        /// <param name="pageRefer"></param>
        /// <returns></returns>
        public bool ContainsPage(PageReferBase pageRefer)
        {
            // This is a linear scan, and the existing element's MatchRefer decides whether the
            // argument counts as a match.
            foreach (PageReferBase pageRefer2 in this.PageRefers)
            {
                if (pageRefer2.MatchRefer(pageRefer))
                {
                    return true;
                }                
            }

            return false;
        }

        /// <summary>
        /// 是否包含指定的页面引用
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public bool ContainsPage(string pageSID)
        {
            foreach (PageReferBase pageRefer in this.EnumPages())
            {
                // Relative references are skipped, so a page reached only through a relative
                // reference is never found by its SID.
                if (pageRefer is PageIdentifierRefer && (pageRefer as PageIdentifierRefer).PageSID == pageSID)
                {
                    return true;
                }
            }

            return false;
        }

        public IEnumerable<PageReferBase> EnumPages()
        {
            return this.PageRefers;
        }

        /// <summary>
        /// This returns entry 0 whatever its kind, whereas GetFirstPageSID skips ahead to the first
        /// identifier reference; each returns null when there is nothing to return.
        /// </summary>
        public PageReferBase GetFirstPage()
        {
            if (this.PageRefers.Count > 0)
            {
                return this.PageRefers[0];
            }

            return null;
        }

        public string GetFirstPageSID()
        {
            foreach (PageReferBase pageRefer in this.EnumPages())
            {
                if (pageRefer is PageIdentifierRefer)
                {
                    return (pageRefer as PageIdentifierRefer).PageSID;
                }
            }

            return null;
        }

        public PageReferBase GetLastPage()
        {
            if (this.PageRefers.Count > 0)
            {
                return this.PageRefers[this.PageRefers.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// The PageSID of each identifier reference is added in sequence order, and relative
        /// references contribute nothing.
        /// </summary>
        public IdentifierList GetPageSIDs()
        {
            IdentifierList result = new IdentifierList();

            foreach (PageReferBase pageRefer in this.EnumPages())
            {
                if (pageRefer is PageIdentifierRefer)
                {
                    result.Add((pageRefer as PageIdentifierRefer).PageSID);
                }
            }

            return result;
        }
                
        /// <summary>
        /// 将页面引用转换成组卷方案相关的页面标识
        /// </summary>
        /// <param name="pageSet"></param>
        /// <returns></returns>
        public TimingBundle ConvertToPageIdentifierRefers(IPageSet pageSet)
        {
            // The copy keeps the same SID, clones the duration, which must not be null here, and
            // clones any limit that is not null; AccumulativeRefers is not copied and starts empty.
            TimingBundle result = new TimingBundle(this.SID, this.Name, this.Duration.Clone(), this.MinDurationLimit == null ? null : this.MinDurationLimit.Clone(), this.MaxDurationLimit == null ? null : this.MaxDurationLimit.Clone());
            
            foreach (PageReferBase pageRefer in this.EnumPages())
            {
                if (pageRefer is PageRelativeReferBase)
                {
                    // Relative references are resolved against pageSet; a page that repeats keeps
                    // each of its places in the sequence.
                    result.PageRefers.Add((pageRefer as PageRelativeReferBase).ConvertToIdentifierRefer(pageSet));
                }
                else
                {
                    // Any reference that is not relative is cast to PageIdentifierRefer and cloned
                    // instead of being shared with the new bundle.
                    result.PageRefers.Add((pageRefer as PageIdentifierRefer).Clone());
                }
            }

            return result;
        }
    }
}
