using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item.Refer
{
    /// <summary>
    /// 小题引用的集合
    /// </summary>
    public class SubItemReferCollection:List<SubItemReferBase>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public SubItemReferCollection()
        { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="collection"></param>
        public SubItemReferCollection(IEnumerable<SubItemReferBase> collection)
            : base(collection)
        { }
    }
}
