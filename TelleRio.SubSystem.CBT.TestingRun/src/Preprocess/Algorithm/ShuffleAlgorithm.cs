/*
 * Shuffles a list of items by random sort keys while keeping items marked fixed at their original
 * positions. Each item carries its original index, a fixed flag and a sort number, and
 * MakeWithRanded draws that number from one shared Random under a lock. Shuffle sorts by the
 * number, copies the order, then swaps each fixed item back into its OldIndex slot.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Algorithm
{
    public class ShuffleAlgorithm
    {
        /// <summary>
        /// Private so that the type is used only through its static members and nested types.
        /// </summary>
        private ShuffleAlgorithm()
        {
        }

        public class ShuffleItem
        {
            private static Random _instanceRandom;
            private static readonly object _randomLock = new object();
            /// <summary>
            /// One shared generator, so items made in quick succession do not get repeated sort
            /// numbers from time-based seeds. System.Random is not thread-safe, so it is created
            /// and used only under _randomLock.
            /// </summary>
            private static Random GetRandom()
            {
                if (_instanceRandom == null)
                {
                    _instanceRandom = new Random();
                }
                return _instanceRandom;
            }

            /// <summary>
            /// Random.Next returns a value from 0 up to but excluding int.MaxValue, so sort numbers
            /// are never negative.
            /// </summary>
            public static ShuffleItem MakeWithRanded(int oldIndex, bool fixedFlag)
            {
                int sortNum;
                lock (_randomLock)
                {
                    sortNum = GetRandom().Next();
                }
                return new ShuffleItem(oldIndex, fixedFlag, sortNum);
            }

            private int _oldIndex;
            public int OldIndex
            {
                get
                {
                    return _oldIndex;
                }
                protected set
                {
                    _oldIndex = value;
                }
            }

            private bool _fixedFlag;
            public bool FixedFlag
            {
                get
                {
                    return _fixedFlag;
                }
                protected set
                {
                    _fixedFlag = value;
                }
            }

            private int _sortNum;
            public int SortNum
            {
                get
                {
                    return _sortNum;
                }
                set
                {
                    _sortNum = value;
                }
            }

            public ShuffleItem(int oldIndex, bool fixedFlag, int sortNum)
            {
                this.OldIndex = oldIndex;
                this.FixedFlag = fixedFlag;
                this.SortNum = sortNum;
            }
        }

        public class ShuffleItemCollection : List<ShuffleItem>
        {
            public ShuffleItemCollection()
                : base()
            {
            }

            public ShuffleItemCollection(IEnumerable<ShuffleItem> collection)
                : base(collection)
            {
            }

            /// <summary>
            /// Copies the list but not the items, so both collections share the same ShuffleItem
            /// objects.
            /// </summary>
            public ShuffleItemCollection NewCollection()
            {
                return new ShuffleItemCollection(this);
            }
        }

        public static ShuffleItemCollection Shuffle(ShuffleItemCollection shuffleItems)
        {
            ShuffleItemCollection randomedShuffleItems = new ShuffleItemCollection();
            ShuffleItemCollection fixededShuffleItems = new ShuffleItemCollection();

            // Sorts the caller's list in place, so the input order is lost; List.Sort is unstable,
            // so items with equal SortNum may come out in either order.
            shuffleItems.Sort(new Comparison<ShuffleItem>(delegate(ShuffleItem item1, ShuffleItem item2)
            {
                return item1.SortNum.CompareTo(item2.SortNum);
            }));

            // Both lists hold the same references: the second keeps the sorted order to drive the
            // loop, while the first is rearranged.
            foreach (ShuffleItem shuffleItem in shuffleItems)
            {
                ShuffleItem placeholder = shuffleItem;
                randomedShuffleItems.Add(placeholder);
                fixededShuffleItems.Add(placeholder);
            }

            // Each fixed item is swapped from where it now stands back to its OldIndex (an earlier
            // swap may have moved it from its sorted position i). OldIndex must be below Count, or
            // the indexer throws.
            for (int i = 0; i < fixededShuffleItems.Count; i++)
            {
                ShuffleItem task_ShuffleItem = fixededShuffleItems[i];
                if (task_ShuffleItem.FixedFlag)
                {
                    // Example: A (OldIndex 0, fixed), B (1) and C (2) sort to [C, A, B]; IndexOf
                    // finds A at 1 by reference, since ShuffleItem does not override Equals, and
                    // the swap with slot 0 gives [A, C, B]. With distinct OldIndex values a later
                    // swap cannot move an earlier fixed item, because that item already sits in
                    // its own slot.
                    int currentIndex = randomedShuffleItems.IndexOf(task_ShuffleItem);
                    ShuffleItem tmp_randomedItem = randomedShuffleItems[task_ShuffleItem.OldIndex];
                    randomedShuffleItems[task_ShuffleItem.OldIndex] = task_ShuffleItem;
                    randomedShuffleItems[currentIndex] = tmp_randomedItem;
                }
            }

            return randomedShuffleItems;
        }
    }
}
