/*
 * Declares what a paper exposes: its SID, name and code, the time range in which it takes effect,
 * and its items. It also declares a collection of papers that can be looked up by SID.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper
{
    /// <summary>
    /// 书卷接口
    /// </summary>
    public interface IPaper
    {
        string GetSID();
        string GetName();
        string GetCode();
        DateTimeRange GetEffectiveTimeRange();
        IItemCollection GetItems();
    }

    /// <summary>
    /// 书卷集合接口
    /// </summary>
    public interface IPaperCollection : IEnumerable<PaperBase>
    {
        /// <summary>
        /// Looks up one paper in the collection by its SID.
        /// </summary>
        PaperBase GetBySID(string paperSID);
    }
}
