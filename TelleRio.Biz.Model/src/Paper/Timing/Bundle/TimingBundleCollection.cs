/*
 * A list of timing bundles that answers lookups and neighbour walks by SID. Index and SID lookups
 * search linearly and return -1 or null when nothing matches. The next, prior, first, last and
 * contains queries build on them, and each bundle overload reduces to the SID overload, passing
 * null for a null bundle.
 */
namespace TelleRio.Biz.Model.Paper.Timing.Bundle
{
	using TelleRio.Biz.Model.Paper.Timing.Set;
	using TelleRio.Infrastructure.DataType;
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class TimingBundleCollection : List<TimingBundle>, ITimingBundleSet
	{
		#region 构造函数
		public TimingBundleCollection() { }
		public TimingBundleCollection(IEnumerable<TimingBundle> collection) : base(collection) { } 
		#endregion

		#region 实现ITimingBundleSet接口
		public int GetTimingBundleCount()
		{
			return this.Count;
		}
		public IdentifierList GetTimingBundleSIDs()
		{
			IdentifierList sids = new IdentifierList();
			foreach (var obj in this)
			{
				sids.Add(obj.SID);
			}
			return sids;
		}
		public int GetIndexByTimingBundleSID(string timingBundleSID)
		{
			// FindIndex compares SIDs with ordinal string equality and returns the first match, so
			// with duplicate SIDs the later bundles are never found by SID.
			return this.FindIndex(
				delegate(TimingBundle item)
				{
					return string.Equals(item.SID, timingBundleSID);
				}
				);
		}
		public TimingBundle GetTimingBundleBySID(string timingBundleSID)
		{
			return this.Find(delegate(TimingBundle timingBundle)
			{
				return string.Equals(timingBundle.SID, timingBundleSID);
			});
		}
		public TimingBundle GetTimingBundleByIndex(int index)
		{
			return this[index];
		}
		public TimingBundle GetNextTimingBundle(TimingBundle timingBundle)
		{
			return this.GetNextTimingBundle(timingBundle == null ? null : timingBundle.GetSID());
		}
		public TimingBundle GetNextTimingBundle(string timingBundleSID)
		{
			// A SID that Identifier.IsEmpty treats as empty starts the walk, giving the first
			// bundle, or null when the count IsZero.
			if (Identifier.IsEmpty(timingBundleSID))
			{
				return this.GetTimingBundleCount().IsZero() ? null : this.GetTimingBundleByIndex(0);
			}
			int index = this.GetIndexByTimingBundleSID(timingBundleSID);
			// The bundle after the match is returned unless OutOfRangeWithCount flags either the
			// match's index or the one after it against the count.
			return index.OutOfRangeWithCount(this.GetTimingBundleCount()) || (index + 1).OutOfRangeWithCount(this.GetTimingBundleCount()) ? null :
				this.GetTimingBundleByIndex(++index);
		}
		public TimingBundle GetPriorTimingBundle(TimingBundle timingBundle)
		{
			return GetPriorTimingBundle(timingBundle == null ? null : timingBundle.GetSID());
		}
		public TimingBundle GetPriorTimingBundle(string timingBundleSID)
		{
			int index = GetIndexByTimingBundleSID(timingBundleSID);
			// FindIndex gives -1 for an unknown SID. IsMinOrEmpty decides whether a bundle before
			// the match can be returned; otherwise the bundle one index earlier comes back.
			return index.IsMinOrEmpty() ? null : this[--index];
		}
		public bool IsFirstTimingBundle(TimingBundle timingBundle)
		{
			return this.IsFirstTimingBundle(timingBundle == null ? null : timingBundle.GetSID());
		}
		public bool IsFirstTimingBundle(string timingBundleSID)
		{
			// Checking the count first keeps an empty list from being indexed, so both this and
			// IsLastTimingBundle return false there.
			return this.GetTimingBundleCount() > 0 && string.Equals(this.GetTimingBundleByIndex(0).GetSID(), timingBundleSID);
		}
		public bool IsLastTimingBundle(TimingBundle timingBundle)
		{
			return this.IsLastTimingBundle(timingBundle == null ? null : timingBundle.GetSID());

		}
		public bool IsLastTimingBundle(string timingBundleSID)
		{
			return this.GetTimingBundleCount() > 0 && string.Equals(this.GetTimingBundleByIndex(this.GetTimingBundleCount() - 1).GetSID(), timingBundleSID);
		}
		public IEnumerable<TimingBundle> EnumTimingBundles()
		{
			return this;
		}
		public bool ContainsTimingBundle(TimingBundle timingBundle)
		{
			return this.ContainsTimingBundle(timingBundle == null ? null : timingBundle.GetSID());
		}
		public bool ContainsTimingBundle(string timingBundleSID)
		{
			return this.GetTimingBundleBySID(timingBundleSID) != null;
		} 
		#endregion
	}
}
