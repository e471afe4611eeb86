/*
 * Extension methods on int that fix -1 as the empty 0-based index, plus range checks. Items are in
 * range from 0 to count-1, and insert positions run from 0 to count. Also holds a name/value pair,
 * a token whose default value is a new GUID, and helpers that turn 1-based sequence numbers into
 * capital letters.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 从 0 开始的索引的约定：-1 表示空（未找到）
    /// </summary>
    public static class Index
    {
        public const int Empty = -1;

        /// <summary>
        /// Only -1 counts as empty. Other negative values are not empty, though they are still out
        /// of range.
        /// </summary>
        public static bool IsEmpty(this int index)
        {
            return index == Empty;
        }

        /// <summary>
        /// 是首个索引或空索引（即没有上一个）
        /// </summary>
        public static bool IsMinOrEmpty(this int index)
        {
            // True for 0, for -1, and for any other negative value.
            return index <= 0;
        }

        public static bool InRangeWithCount(this int index, int count)
        {
            // Example: with count 3, indexes 0 to 2 are in range and 3 is not. With count 0, no
            // index is in range.
            return index >= 0 && index < count;
        }

        public static bool OutOfRangeWithCount(this int index, int count)
        {
            return !InRangeWithCount(index, count);
        }

        /// <summary>
        /// 超出插入范围（可插入位置为 0 到 count）
        /// </summary>
        public static bool OutOfInsertRange(this int index, int count)
        {
            // Insertion may also go at the end: with count 3, 3 is allowed and 4 is not.
            return index < 0 || index > count;
        }
    }

    /// <summary>
    /// 计数的约定
    /// </summary>
    public static class IntCount
    {
        public const int Zero = 0;

        public static bool IsZero(this int count)
        {
            return count == Zero;
        }

        public static bool IsGreaterThanZero(this int count)
        {
            return count > Zero;
        }
    }

    /// <summary>
    /// 名称/值字符串对
    /// </summary>
    [Serializable]
    public class StringPair
    {
        public StringPair() { }

        public StringPair(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// 令牌：一个唯一的字符串值
    /// </summary>
    [Serializable]
    public class Token
    {
        /// <summary>
        /// With no argument, the token gets a new 32-digit hex GUID value.
        /// </summary>
        public Token() : this(NewValue()) { }

        public Token(string value)
        {
            this.Value = value;
        }

        public string Value { get; private set; }

        public static string NewValue()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static Token MakeFromValue(string value)
        {
            return new Token(value);
        }
    }

    /// <summary>
    /// 序号（从 1 开始）与字母的转换：1 为 A
    /// </summary>
    public static class Letter
    {
        public static string GetLeterToUpperBySeq(int seq)
        {
            // Works by character arithmetic: 1 gives "A" and 3 gives "C". Values outside 1 to 26
            // fall outside A to Z.
            return ((char)('A' + seq - 1)).ToString();
        }

        public static string FormatLetersToUpperBySeqs(IEnumerable<int> seqs, string separator)
        {
            List<string> letters = new List<string>();
            foreach (int seq in seqs)
            {
                letters.Add(GetLeterToUpperBySeq(seq));
            }
            // Letters follow the input order. For example, (1, 3) with ", " gives "A, C", and
            // empty input gives "".
            return string.Join(separator, letters);
        }
    }
}
