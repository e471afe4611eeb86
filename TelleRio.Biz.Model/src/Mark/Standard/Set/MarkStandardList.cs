using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Mark.Standard.Set
{
    /// <summary>
    /// 评分标准的列表
    /// </summary>
    public class MarkStandardList : List<MarkStandardBase>, IMarkStandardCollection
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public MarkStandardList() { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="collection"></param>
        public MarkStandardList(IEnumerable<MarkStandardBase> collection)
            : base(collection)
        { }

        /// <summary>
        /// 通过评分标准的唯一标识读取评分标准
        /// </summary>
        /// <param name="markStandardSID"></param>
        /// <returns></returns>
        public MarkStandardBase GetMarkStandardBySID(string markStandardSID)
        {
            // A linear scan that returns the first match, or null when none matches; string.Equals
            // is ordinal and null-safe, so a null SID matches a standard whose GetSID returns
            // null.
            return this.Find(markStandard => string.Equals(markStandard.GetSID(), markStandardSID));
        }
    }
}
