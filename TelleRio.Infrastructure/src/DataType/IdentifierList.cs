using System;
using System.Collections.Generic;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// SID 列表
    /// </summary>
    [Serializable]
    public class IdentifierList : List<string>
    {
        public IdentifierList() { }

        public IdentifierList(IEnumerable<string> sids) : base(sids) { }

        /// <summary>
        /// 是否包含指定 SID（按 Identifier.EqualSID 比较）
        /// </summary>
        public bool ContainsSID(string sid)
        {
            return Exists(item => Identifier.EqualSID(item, sid));
        }

        /// <summary>
        /// 追加多个 SID
        /// </summary>
        public void Appends(IEnumerable<string> sids)
        {
            AddRange(sids);
        }

        public bool IsEmpty()
        {
            return Count == 0;
        }

        /// <summary>
        /// 第一个非空 SID，没有时为 null
        /// </summary>
        public string GetFirstByNotEmpty()
        {
            return Find(item => !Identifier.IsEmpty(item));
        }

        /// <summary>
        /// 第一个 SID，列表为空时为 null
        /// </summary>
        public string GetFirst()
        {
            return Count > 0 ? this[0] : null;
        }
    }
}
