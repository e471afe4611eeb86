/*
 * Holds a paper's time limits as a collection of timing bundles and answers questions about it:
 * the total duration, which bundle covers a page, and whether one bundle is named by another's
 * accumulative refers. All of these read the one TimingBundles collection, which AddTimingBundle
 * fills one bundle at a time with an SID duplicate check. ConvertToPageIdentifierRefers builds a
 * new PaperTiming from converted copies of each bundle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Timing
{
    /// <summary>
    /// 测试时限设置
    /// </summary>
    public class PaperTiming
    {

        /// <summary>
        /// 初始化为空限时
        /// </summary>
        public static readonly PaperTiming Empty = new PaperTiming();

        /// <summary>
        /// 时限数据包集合
        /// </summary>
        public TimingBundleCollection TimingBundles { get; protected set; }

        /// <summary>
        /// 初始化类<see cref="PaperTiming"/>的新实例。
        /// </summary>
        public PaperTiming()
        {
            // The parameterless constructor is the only place the collection is created, so the
            // other constructor chains to it before adding bundles.
            this.TimingBundles = new TimingBundleCollection();
        }

        /// <summary>
        /// 初始化类<see cref="PaperTiming"/>的新实例。
        /// </summary>
        /// <param name="timingBundles">The timing bundles.</param>
        public PaperTiming(IEnumerable<TimingBundle> timingBundles)
            : this()
        {
            // AddRange goes straight to the collection, so AddTimingBundle's SID check is not
            // applied to these bundles.
            this.TimingBundles.AddRange(timingBundles);
        }

        /// <summary>
        /// 判断指定的时限包是否被当前时限引用
        /// </summary>
        /// <param name="timingBundle">指定的时限数据包.</param>
        /// <returns></returns>
        public bool IsAccumulativeRefered(TimingBundle timingBundle)
        {
            // Checks every bundle's accumulative refers and returns true as soon as any of them
            // resolves to a bundle with the same SID as the argument.
            foreach (TimingBundle timingBundle1 in EnumTimingBundles())
            {
                foreach (TimingBundleReferBase timingBundleRefer in timingBundle1.AccumulativeRefers)
                {
                    // Refers are resolved against this timing's own collection. The assert only
                    // runs in debug builds; in other builds an unresolved refer reaches the SID
                    // compare as null.
                    TimingBundle referTimingBundle = timingBundleRefer.GetReferTimingBundle(TimingBundles);
                    Debug.Assert(referTimingBundle != null);

                    if (Identifier.EqualSID(referTimingBundle.SID, timingBundle.SID))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取时限的总时间长
        /// </summary>
        /// <returns></returns>
        public TimeValue GetTotalDuration()
        {
            // Starting from Zero means an empty collection totals zero; bundles of 10 and 20 give
            // 30.
            TimeValue value = TimeValue.Zero;
            foreach (TimingBundle b in TimingBundles)
            {
                value += b.Duration;
            }
            return value;
        }

        /// <summary>
        /// 添加测试时限数据
        /// </summary>
        /// <param name="timingBundle"></param>
        public void AddTimingBundle(TimingBundle timingBundle)
        {
            // Containment is decided by SID, so a different object with an SID already present is
            // rejected with a plain Exception.
            if (ContainTimingBundle(timingBundle))
                throw new Exception();

            TimingBundles.Add(timingBundle);
        }

        /// <summary>
        /// 判断是否包含时限数据包
        /// </summary>
        /// <param name="timingBundle"></param>
        /// <returns></returns>
        public bool ContainTimingBundle(TimingBundle timingBundle)
        {
            // Uses GetSID() of the argument, so a null bundle throws here.
            return (TimingBundles.GetTimingBundleBySID(timingBundle.GetSID()) != null);
        }

        /// <summary>
        /// 枚举测试时间数据包
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TimingBundle> EnumTimingBundles()
        {
            // Returns the collection itself rather than a copy.
            return TimingBundles;
        }

        /// <summary>
        /// 通过页面SID获取时限数据包对象
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns>如果对应的时限数据包不存在，则返回null</returns>
        public TimingBundle GetTimingBundleByPage(string pageSID)
        {
            // The first bundle in collection order that contains the page wins.
            foreach (TimingBundle timingBundle in EnumTimingBundles())
            {
                if (timingBundle.ContainsPage(pageSID))
                    return timingBundle;
            }
            return null;
        }

        /// <summary>
        /// 通过页面对象获取时限数据包
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public TimingBundle GetTimingBundleByPage(PageBase page)
        {
            // In non-debug builds a null page throws at GetSID instead.
            Debug.Assert(page != null);
            return GetTimingBundleByPage(page.GetSID());
        }

        /// <summary>
        /// 将当前时限中，与页面SID进行关联的引用条件转换为“标识符引用”条件
        /// </summary>
        /// <param name="pageSet"></param>
        /// <returns></returns>
        public PaperTiming ConvertToPageIdentifierRefers(IPageSet pageSet)
        {
            // Each converted bundle goes through AddTimingBundle, so two converted bundles with
            // the same SID make this throw.
            PaperTiming result = new PaperTiming();
            foreach (TimingBundle timingBundle in EnumTimingBundles())
            {
                result.AddTimingBundle(timingBundle.ConvertToPageIdentifierRefers(pageSet));
            }
            return result;
        }

        /// <summary>
        /// 判断是否存在时限的数据包
        /// </summary>
        /// <returns></returns>
        public bool HasBundles()
        {
            // True when at least one bundle exists.
            return TimingBundles.Count > 0;
        }
    }
}
