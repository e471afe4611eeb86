/*
 * Data holder for one paper in a listing, carrying its identity, code, data package name and its
 * begin and end times.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Summary
{
    /// <summary>
    /// 试卷概要（清单中的一项）
    /// </summary>
    public class PaperSummary
    {
        public PaperSummary() { }

        public string SID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public DateTime EffectiveBeginTime { get; set; }
        public DateTime EffectiveEndTime { get; set; }
        /// <summary>
        /// 试卷数据（包）名称
        /// </summary>
        public string DataName { get; set; }
    }
}
