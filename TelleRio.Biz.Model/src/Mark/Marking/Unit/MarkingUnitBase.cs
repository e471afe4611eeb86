/*
 * Models marking units, which are groups of marking items that are marked together. The abstract
 * base exposes a SID and the unit's items, and the file also declares collection interfaces for
 * units, items and item standards plus a list of units. The STD unit keeps a typed item list and
 * builds a base-typed collection from it on request.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Marking.Unit
{
    /// <summary>
    /// 评分单元：一组一起评分的评分题目
    /// </summary>
    public abstract class MarkingUnitBase
    {
        public abstract string GetSID();

        public abstract IMarkingItemCollection GetMarkingItems();

        /// <summary>
        /// Shared helper that draws new SIDs from SIDObject.NewSID; STDMarkingUnit does not call it
        /// and takes its SID from the caller instead.
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }
    }

    public interface IMarkingUnitCollection : IEnumerable<MarkingUnitBase>
    {
    }

    public interface IMarkingItemCollection : IEnumerable<MarkingItemBase>
    {
    }

    public interface IMarkingItemStandardCollection : IEnumerable<MarkingItemStandardBase>
    {
    }

    public class MarkingUnitList : List<MarkingUnitBase>, IMarkingUnitCollection
    {
        public void AddMarkingUnit(MarkingUnitBase markingUnit)
        {
            Add(markingUnit);
        }
    }
}

namespace TelleRio.Biz.Model.Mark.Marking.Unit.Extends.STD
{
    public class STDMarkingUnit : MarkingUnitBase
    {
        public STDMarkingUnit(string sid)
        {
            SID = sid;
            MarkingItems = new List<STDMarkingItem>();
        }

        public string SID { get; set; }

        public List<STDMarkingItem> MarkingItems { get; protected set; }

        public override string GetSID()
        {
            return SID;
        }

        /// <summary>
        /// Builds a new MarkingItemList on each call from the current MarkingItems, so items added
        /// later appear only in collections fetched afterwards.
        /// </summary>
        public override IMarkingItemCollection GetMarkingItems()
        {
            MarkingItemList markingItems = new MarkingItemList();
            foreach (STDMarkingItem item in MarkingItems)
            {
                markingItems.AddMarkingItem(item);
            }
            return markingItems;
        }
    }
}
