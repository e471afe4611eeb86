/*
 * Returns a random ordering of 0..count-1 by giving each number a distinct random key and reading
 * the values in key order; zero or negative count gives an empty list.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Support.Functions
{
    public static class Shuffler
    {
        public static IList<int> Shuffle(int count)
        {
            // 随机序列号采集
            Random rdm = new Random();
            SortedList<int, int> seq = new SortedList<int, int>();
            while (count > 0)
            {
                var key = rdm.Next();
                if (seq.ContainsKey(key))
                {
                    continue;
                }
                // --count stores count-1 down to 0, and a duplicate key is drawn again, so no
                // value is lost.
                seq.Add(key, --count);
            }
            return seq.Values;
        }
    }
}
