/*
 * Keeps a list of attributes in which no two attributes share a name, compared ordinally and
 * case-sensitively, on top of a private List. Add and Insert refuse an attribute whose name is
 * already present. The name indexer can only replace an attribute that already exists. The
 * position indexer may overwrite a slot only if no other slot holds the same name. Remove,
 * RemoveAt, Clear, Contains, CopyTo and enumeration pass straight to the inner list. Null items
 * skip the name check in Add and Insert and are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Biz.Model.Attribute
{
    public class AttributeList : IList<IAttribute>
    {
        /// <summary>
        /// Backing store; list order is the order of Add calls and Insert positions.
        /// </summary>
        private List<IAttribute> innerLst ;
        public AttributeList()
        {
            this.innerLst = new List<IAttribute>();
        }

        /// <summary>
        /// Builds a new array on each call, so later changes to the list do not show up in an array
        /// already returned.
        /// </summary>
        public virtual string[] AllNames { get { return this.innerLst.Select(x => x.Name).ToArray(); } }
        public virtual IAttribute this[string name] 
        {
            // Returns the first attribute whose name matches exactly, or null when there is none;
            // "Size" and "size" do not match.
            get { return innerLst.FirstOrDefault(x => String.Compare(x.Name, name, StringComparison.Ordinal) == 0); }
            set 
            {
                // The setter only replaces and never adds: the value must be non-null, must carry
                // the same name as the key, and an attribute with that name must already exist,
                // otherwise it throws.
                if (value == null) throw new ArgumentNullException("Attribute can not be null!");
                if (name != value.Name) throw new ArgumentOutOfRangeException();
                var target = this[value.Name];
                if (target == null)
                {
                    throw new ArgumentOutOfRangeException(); 
                }
                // Writing at the old attribute's index keeps the replacement in the same position;
                // for example, with ["color", "size"], assigning a new "size" writes slot 1.
                int i = this.innerLst.IndexOf(target);
                innerLst[i] = value; 
            }
        }

        public virtual int IndexOf(IAttribute item){ return innerLst.IndexOf(item) ; }
        public virtual void Insert(int index, IAttribute item)
        {
            if (item != null)
            {
                // A duplicate name is reported with MethodAccessException, not an
                // ArgumentException, so callers must catch that type.
                if (this[item.Name] != null)
                {
                    throw new MethodAccessException("The attribute name can not be duplicated.");
                }
            }
            innerLst.Insert(index, item);
        }
        public virtual void RemoveAt(int index) { innerLst.RemoveAt(index); }
 
        public virtual IAttribute this[int index] 
        {
            get { return innerLst[index] ; }
            set 
            {
                if (value == null) throw new ArgumentNullException("Attribute can not be null!");
                // Only the upper bound is checked here; a negative index fails in the inner list's
                // own indexer.
                if (index >= innerLst.Count) throw new ArgumentOutOfRangeException();
                var existed = this[value.Name] ; 
                // Reusing a name is allowed only at the slot that already holds it: with [a, b],
                // setting [0] to a new "a" succeeds, but setting [0] to "b" throws because "b"
                // sits at 1.
                if( existed != null && index != innerLst.IndexOf(existed) )
                {
                    throw new MethodAccessException("The attribute name can not be duplicated." );
                }
                innerLst[index] = value; 
            }
        }
        public virtual void Add(IAttribute item)
        {
            if (item != null)
            {
                if (this[item.Name] != null)
                {
                    throw new MethodAccessException("The attribute name can not be duplicated.");
                }
            }
            innerLst.Add(item);
        }
        public virtual void Clear() { innerLst.Clear(); }
        public virtual bool Contains(IAttribute item) { return innerLst.Contains(item); }

        /// <summary>
        /// Matches by name, unlike Contains, which compares whole items by equality.
        /// </summary>
        public virtual bool ContainsName(string name ) 
        { return this[name] == null ? false : true; }
        public virtual void CopyTo(IAttribute[] array, int arrayIndex) { innerLst.CopyTo(array, arrayIndex); }
        public virtual int Count { get { return innerLst.Count; } }
        public virtual bool IsReadOnly { get { return false; } }
        public virtual bool Remove(IAttribute item) { return innerLst.Remove(item); }
        public virtual IEnumerator<IAttribute> GetEnumerator() { return innerLst.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
    }
}
