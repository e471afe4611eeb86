/*
 * Abstract paper-structure partition that also serves as an IPartitionItemContainer, leaving the
 * child item collection and the item group set to subclasses.
 */
using System;
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Paper.Struct
{
    public abstract class ItemStructContainerBase : PaperStructurePartitionBase, IPartitionItemContainer
    {
        /// <summary>
        /// Passes sid, name and parent to the base partition unchanged.
        /// </summary>
        public ItemStructContainerBase(String sid,String name,PaperStructurePartitionBase parent)
            : base(sid, name, parent)
        {
        }
        #region IPartitionItemContainer 成员

        /// <summary>
        /// 获取该父分卷下试题分卷集合（List&lt;IPartitionItem&gt;）。
        /// </summary>
        /// <returns>试题分卷集合（List&lt;IPartitionItem&gt;）</returns>
        public abstract IPartitionItemCollection GetChildPartitionItems();

        /// <summary>
        /// 获得该分组分卷实例的试题组管理器。
        /// </summary>
        /// <returns>该分组分卷实例的试题组管理器</returns>
        public abstract IPartitionItemGroupSet GetPartitionItemGroupSet();
        #endregion
    }
}
