/*
 * Hands out items from a fixed set while keeping a per-item pick count, which lets callers spread
 * picks evenly or pick at random. All public methods lock on the count dictionary, so concurrent
 * picks see and update the counts one at a time. The shared Random gets its own lock. EnumEntries
 * and InitEntries let a caller save and later restore the counts.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

#endregion

namespace TelleRio.Support.Functions
{
    public class PickCounter<T>
    {
        /// <summary>
        /// One instance is shared by every PickCounter of the same T. It is locked on each use
        /// because Random is not thread-safe.
        /// </summary>
        private static Random rand = new Random();
        
        /// <summary>
        /// Maps each item to the number of times it has been picked. Its keys are fixed by the
        /// constructor or by InitEntries.
        /// </summary>
        private Dictionary<T, int> obj_count_coll;
        public PickCounter(IEnumerable<T> collection)
        {
            // The assert only runs in debug builds. A duplicate item makes Dictionary.Add throw.
            Debug.Assert(collection.Count() > 0);
            obj_count_coll = new Dictionary<T, int>();
            foreach(var item in collection)
            {
                obj_count_coll.Add(item, 0);
            }
        }

        /// <summary>
        /// Collects every key that has the lowest count. For example, with counts a:2, b:1, c:1, a
        /// is taken first as the minimum, b clears the list, and c ties with b, so the result is
        /// [b, c].
        /// </summary>
        protected List<T> LookupByMinCount()
        {
            var result = new List<T>();
            KeyValuePair<T, int>? minP = null;
            foreach (var item in obj_count_coll)
            {
                if (minP == null)
                {
                    minP = item;
                    result.Add(item.Key);
                    continue;
                }

                if (item.Value == minP.Value.Value)
                {
                    minP = item;
                    result.Add(item.Key);
                }
                else if (item.Value < minP.Value.Value)
                {
                    minP = item;
                    result.Clear();
                    result.Add(item.Key);
                }
            }
            return result;
        }
        protected void IncreaseCount(T obj)
        {
            obj_count_coll[obj]++;
        }

        /// <summary>
        /// Picks uniformly among the least-picked items and increments the chosen item's count, so
        /// repeated calls cycle through all items before any is picked twice more. With no entries
        /// the list is empty and indexing it throws.
        /// </summary>
        public T PickByMinCount()
        {
            lock(obj_count_coll)
            {
                var list = LookupByMinCount();
                int index;
                lock (rand) { index = rand.Next(list.Count); }
                var result = list[index];
                IncreaseCount(result);
                return result;
            }
        }

        public T PickByRand()
        {
            lock (obj_count_coll)
            {
                // Picks uniformly across all keys regardless of count, but still adds to the
                // chosen item's count.
                var list = obj_count_coll.Keys.ToList();
                int index;
                lock (rand) { index = rand.Next(list.Count); }
                var result = list[index];
                IncreaseCount(result);
                return result;
            }
        }

        public IEnumerable<KeyValuePair<T, int>> EnumEntries()
        {
            lock (obj_count_coll)
            {
                // Returns a copied list, so callers can enumerate it outside the lock while picks
                // continue.
                return obj_count_coll.ToList();
            }
        }

        /// <summary>
        /// Replaces all counts, for example with the output of an earlier EnumEntries call. A
        /// duplicate key makes Add throw after the Clear, leaving only the entries added before it.
        /// </summary>
        public void InitEntries(IEnumerable<KeyValuePair<T, int>> entries)
        {
            lock (obj_count_coll)
            {
                obj_count_coll.Clear();
                foreach (var e in entries)
                {
                    obj_count_coll.Add(e.Key, e.Value);
                }
            }
        }
    }
}
