/*
 * Abstract base for an interaction that carries attribute definitions, attribute values and marks,
 * plus plain properties for sequence number, sub-item SID, sub-item, lock flag and SID. The
 * constructor starts the object unlocked and fills Attributes, AttributeVals and Mark with empty
 * collections. Callers can therefore add to them without null checks. GetContractSID returns SID
 * itself.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item
{
    public abstract class Interaction : Attribute.IAttributeValsOwner
    {
        private Attribute.AttributeList _attributes;
        private Int32 _seq;
        private string _subItemSID;
        private Boolean _lock;
        private string _SID;
        private SubItem _subItem;
        private ICollection<AttributeVal> _attributeVals;
        private ICollection<ItemMark> _mark;

        public Interaction()
        {
            this.Lock = false;
            // Hash sets keep a single copy of values that are equal under AttributeVal's and
            // ItemMark's own equality.
            this.AttributeVals = new HashSet<AttributeVal>();
            this.Mark = new HashSet<ItemMark>();
            this.Attributes = new Attribute.AttributeList();
        }

        public Attribute.AttributeList Attributes
        {
            get { return _attributes; }
            // The protected setter means only subclasses can swap the whole list; others change
            // its contents.
            protected set { _attributes = value; }
        }

        public string GetContractSID()
        {
            return this.SID;
        }

        /// <summary>
        /// By default there are no resources, so callers get an empty sequence rather than null.
        /// </summary>
        public virtual IEnumerable<string> GetResourceSIDs()
        {
            //Return contained resource sids.
            return new string[0];
        }

        public int Seq
        {
            get { return _seq; }
            set { _seq = value; }
        }

        public string SubItemSID
        {
            get { return _subItemSID; }
            set { _subItemSID = value; }
        }

        public Boolean Lock
        {
            get { return _lock; }
            set { _lock = value; }
        }

        public string SID
        {
            get { return _SID; }
            set { _SID = value; }
        }

        public virtual SubItem SubItem
        {
            get { return _subItem; }
            set { _subItem = value; }
        }

        public virtual ICollection<AttributeVal> AttributeVals
        {
            get { return _attributeVals; }
            set { _attributeVals = value; }
        }

        public virtual ICollection<ItemMark> Mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
    }
}
