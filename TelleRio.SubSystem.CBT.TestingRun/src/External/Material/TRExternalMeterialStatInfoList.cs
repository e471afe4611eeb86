/*
 * List of TRExternalMeterialStatInfo items with a lookup by material name. Both constructors pass
 * straight through to List.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
    /// <summary>
    /// (TRExternalMeterialStatInfo 对象集合)素材统计信息集合
    /// </summary>
    public class TRExternalMeterialStatInfoList : List<TRExternalMeterialStatInfo>
    {
        public TRExternalMeterialStatInfoList()
            : base() { }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="collection"></param>
        public TRExternalMeterialStatInfoList(IEnumerable<TRExternalMeterialStatInfo> collection)
            : base(collection) { }

        /// <summary>
        /// 通过素材名称查找素材统计信息
        /// </summary>
        /// <param name="meterialName">素材名称</param>
        /// <returns></returns>
        public TRExternalMeterialStatInfo GetByMeterialName(string meterialName)
        {
            // Returns the first item in list order whose MeterialName matches exactly (ordinal,
            // case-sensitive), or null if none does. A null name matches an item whose
            // MeterialName is null.
            return this.Find((item) => { return string.Equals(item.MeterialName, meterialName); });
        }
    }
}
