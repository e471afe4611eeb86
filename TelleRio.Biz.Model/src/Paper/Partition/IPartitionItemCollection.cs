using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Partition
{
    /// <summary>
    /// 分卷项集合
    /// </summary>
    public interface IPartitionItemCollection : IEnumerable<IPartitionItem> { }

    public class PartitionItemList : List<IPartitionItem>, IPartitionItemCollection
    {
        public PartitionItemList() { }

        public PartitionItemList(IEnumerable<IPartitionItem> collection) : base(collection) { }
    }
}
