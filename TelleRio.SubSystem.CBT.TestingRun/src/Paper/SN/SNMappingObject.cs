using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.SN
{
    /// <summary>
    /// Serial Number與原始物件之MappingObject
    /// </summary>
    public abstract class SNMappingObject
    {
        /// <summary>
        /// 物件SID
        /// </summary>
        public string ObjSID { get; set; }

        /// <summary>
        /// 物件的序號
        /// </summary>
        public int ObjSeq { get; set; }

        /// <summary>
        /// Serial Number流水號(用於導航的)
        /// </summary>
        public string SNNavText { get; set; }

        /// <summary>
        /// Serial Number流水號(Display用)
        /// </summary>
        public string SNDisplayText { get; set; }

        /// <summary>
        /// 排序號碼
        /// </summary>
        public int SortSeq { get; set; }

        /// <summary>
        /// Only the SID is set here; ObjSeq, SortSeq and both SN texts stay at 0 or null until the
        /// numbering step assigns them.
        /// </summary>
        public SNMappingObject(string objSID)
        {
            // No null check, so a null SID is stored as given.
            this.ObjSID = objSID;
        }
    }
    
    /// <summary>
    /// 試卷的Serial Number物件
    /// </summary>
    public class PaperSNMappingObject
    {
        /// <summary>
        /// 試題之SN物件集合
        /// </summary>
        public List<ItemSNMappingObject> ItemSNMappingObjects = new List<ItemSNMappingObject>();
    }

    /// <summary>
    /// 試題的Serial Number物件
    /// </summary>
    public class ItemSNMappingObject : SNMappingObject
    {
        /// <summary>
        /// 子試題之SN物件集合
        /// </summary>
        public List<SubItemSNMappingObject> SubItemSNMappingObjects = new List<SubItemSNMappingObject>();

        /// <summary>
        /// Sub-items hang off this item, so one paper forms a three-level tree: item, sub-item,
        /// interaction.
        /// </summary>
        public ItemSNMappingObject(string objSID) : base(objSID)
        {
        }
    }

    /// <summary>
    /// 子試題的Serial Number物件
    /// </summary>
    public class SubItemSNMappingObject : SNMappingObject
    {
        /// <summary>
        /// 互動反應之SN物件集合
        /// </summary>
        public List<InteractionSNMappingObject> InteractionSNMappingObjects = new List<InteractionSNMappingObject>();

        /// <summary>
        /// Interactions hang off this sub-item; the list starts empty rather than null, so callers
        /// can add without checking.
        /// </summary>
        public SubItemSNMappingObject(string objSID) : base(objSID)
        {
        }
    }
    
    /// <summary>
    /// 互動反應的Serial Number物件
    /// </summary>
    public class InteractionSNMappingObject : SNMappingObject
    {
        /// <summary>
        /// Leaf of the numbering tree; it holds no child collection.
        /// </summary>
        public InteractionSNMappingObject(string objSID) : base(objSID)
        {
        }
    }
}
