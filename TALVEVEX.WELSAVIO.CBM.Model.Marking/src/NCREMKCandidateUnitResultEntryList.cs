/*
 * A list of unit result entries that also serves as INCREMKCandidateUnitResultEntryCollection,
 * with a count, access by index, and filtering by item.
 */
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateUnitResultEntryList : List<NCREMKCandidateUnitResultEntry>, INCREMKCandidateUnitResultEntryCollection
    {
        public NCREMKCandidateUnitResultEntryList()
            : base()
        {

        }

        /// <summary>
        /// Because of params, callers can pass entries one by one or as an array.
        /// </summary>
        public NCREMKCandidateUnitResultEntryList(params NCREMKCandidateUnitResultEntry[] collection)
            : base(collection)
        {

        }

        public NCREMKCandidateUnitResultEntryList(IEnumerable<NCREMKCandidateUnitResultEntry> collection)
            : base(collection)
        {

        }

        public int GetCount()
        {
            return this.Count;
        }

        public NCREMKCandidateUnitResultEntry GetByIndex(int index)
        {
            // An index outside 0 to Count-1 makes the List indexer throw
            // ArgumentOutOfRangeException.
            return this[index];   
        }

        /// <summary>
        /// The list is walked in order and each matching entry reference is added to a new list.
        /// The result keeps the original order, holds the same entry objects rather than copies,
        /// and is empty when no item matches.
        /// </summary>
        public INCREMKCandidateUnitResultEntryCollection GetAllByItem(string itemSID)
        {
            NCREMKCandidateUnitResultEntryList coll = new NCREMKCandidateUnitResultEntryList();
            foreach (var item in this)
            {
                if (item.EqualsItemSID(itemSID))
                {
                    coll.Add(item);
                }
            }
            return coll;
        }
    }
}
