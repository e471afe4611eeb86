/*
 * Base node of the paper structure tree. It keeps an ordered child list and a parent reference and
 * exposes both directly and through the IPartition and IPaperStructurePartition interfaces. Parent
 * is set only by the constructor, while children are added later through AddChildStruct. Nothing
 * here ties the two together, so the caller must keep them consistent.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.Biz.Model.Paper.Struct
{
    /// <summary>
    /// 试卷结构分卷基类：卷、节、题结构组成的树中的一个节点。
    /// </summary>
    public abstract class PaperStructurePartitionBase : IPaperStructurePartition
    {
        private List<PaperStructurePartitionBase> childStructs = new List<PaperStructurePartitionBase>();

        public PaperStructurePartitionBase(string sid, string name, PaperStructurePartitionBase parent)
        {
            this.SID = sid;
            this.Name = name;
            this.Parent = parent;
        }

        public string SID { get; set; }

        public string Name { get; set; }

        public PaperStructurePartitionBase Parent { get; protected set; }

        public string GetSID() { return this.SID; }

        public string GetName() { return this.Name; }

        public void AddChildStruct(PaperStructurePartitionBase childStruct)
        {
            this.childStructs.Add(childStruct);
        }

        public IEnumerable<PaperStructurePartitionBase> GetChildStructs()
        {
            // Returns the live list; removing children while enumerating it makes the list
            // enumerator throw InvalidOperationException.
            return this.childStructs;
        }

        public int GetChildStructCount()
        {
            return this.childStructs.Count;
        }

        /// <summary>
        /// 移除符合条件的子结构，返回被移除的子结构（保持原顺序）。
        /// </summary>
        protected List<PaperStructurePartitionBase> RemoveChildStructs(Predicate<PaperStructurePartitionBase> match)
        {
            // The predicate runs twice per child, once to collect and once to remove, so it must
            // give the same answer both times.
            List<PaperStructurePartitionBase> removed = this.childStructs.FindAll(match);
            this.childStructs.RemoveAll(match);
            return removed;
        }

        #region IPaperStructurePartition 成员

        public string GetPartitionSID() { return this.SID; }

        public IPartition GetParentPartition() { return this.Parent; }

        public IPartitionCollection GetChildPartitions()
        {
            return new PartitionList(this.childStructs);
        }

        public string GetPaperStructurePartitionSID() { return this.SID; }

        public string GetPaperStructurePartitionName() { return this.Name; }

        public IPaperStructurePartition GetParentStructurePartition() { return this.Parent; }

        public List<IPaperStructurePartition> GetChildPaperStructurePartitions()
        {
            // The List constructor copies the children, so changes to the returned list do not
            // reach this node.
            return new List<IPaperStructurePartition>(this.childStructs);
        }

        #endregion
    }
}
