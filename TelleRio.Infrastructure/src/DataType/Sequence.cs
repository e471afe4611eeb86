/*
 * Numbering sequences for labels. IntSequence counts up from 0, and each NextSeqValue call
 * advances to the next sequence number. DecoratableIntSequence subclasses turn the current number
 * into text, such as Arabic, bracketed, Chinese or Roman numerals, plus an optional suffix.
 * SequenceFamily describes a sequence type by code, name and type names, and the static
 * SequenceFamily.Familys collection is a process-wide registry of these, looked up by code. A
 * caller advances with NextSeqValue before reading GetValueText, since a fresh sequence still
 * holds 0.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 序列的基类（由 SequenceFamily 描述的类型经反射创建）
    /// </summary>
    public abstract class SequenceBase
    {
    }

    /// <summary>
    /// 整数序列：从 0 开始，每取一次下一个值加 1；序号（从 1 开始）与索引（从 0 开始）互换
    /// </summary>
    public class IntSequence : SequenceBase
    {
        /// <summary>
        /// Starts at 0 and is changed here only by NextSeqValue, so it equals the count of numbers
        /// handed out.
        /// </summary>
        public int Value { get; protected set; }

        public static IntSequence Zero()
        {
            return new IntSequence();
        }

        /// <summary>
        /// 前进到下一个序号并返回它
        /// </summary>
        public int NextSeqValue()
        {
            // Pre-increment: the first call on a new sequence returns 1, the second returns 2.
            return ++this.Value;
        }

        public int NextValue()
        {
            return NextSeqValue();
        }

        public static int ToIndex(int seq)
        {
            // Sequence number 1 maps to index 0, and FromIndex(0) gives back 1.
            return seq - 1;
        }

        public static int FromIndex(int index)
        {
            return index + 1;
        }
    }

    /// <summary>
    /// 带外观的整数序列：当前序号按外观格式化，并可附加后缀
    /// </summary>
    public abstract class DecoratableIntSequence : IntSequence
    {
        public string Suffix { get; set; }

        protected abstract string Decorate(int value);

        public virtual string GetValueTextWithoutSuffix()
        {
            return Decorate(this.Value);
        }

        public virtual string GetValueText()
        {
            // A null Suffix concatenates as nothing: value 3 in Arabic with suffix "." gives "3.",
            // and without a suffix gives "3".
            return GetValueTextWithoutSuffix() + this.Suffix;
        }
    }

    /// <summary>
    /// 不显示的序列（未设置编号样式时使用）：照常计数，文本为空
    /// </summary>
    public class NullDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            return string.Empty;
        }

        public override string GetValueText()
        {
            // Overridden as well so that the suffix is also dropped, keeping the whole label empty
            // while the count still advances.
            return string.Empty;
        }
    }

    /// <summary>
    /// 阿拉伯数字：1，2，3...
    /// </summary>
    public class ArabicNumDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            return value.ToString();
        }
    }

    /// <summary>
    /// 圆括号数字：(1)，(2)...
    /// </summary>
    public class YKHArabicNumDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            return "(" + value + ")";
        }
    }

    /// <summary>
    /// 方括号数字：[1]，[2]...
    /// </summary>
    public class FKHArabicNumDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            return "[" + value + "]";
        }
    }

    /// <summary>
    /// 中文数字：一，二，三...
    /// </summary>
    public class ZhNumDecorateSequence : DecoratableIntSequence
    {
        private const string Digits = "零一二三四五六七八九";
        private static readonly string[] Units = { "", "十", "百", "千" };

        protected override string Decorate(int value)
        {
            // Zero, negatives and values of 10000 or more fall back to Arabic digits, since the
            // units only reach 千.
            if (value <= 0 || value >= 10000)
            {
                return value.ToString();
            }
            string digits = value.ToString();
            StringBuilder sb = new StringBuilder();
            bool pendingZero = false;
            for (int i = 0; i < digits.Length; i++)
            {
                int d = digits[i] - '0';
                // Power of ten of this digit, used to index Units; for "105" the 1 has unit 2 (百).
                int unit = digits.Length - 1 - i;
                if (d == 0)
                {
                    // Zeros are not written at once. A single 零 is emitted before the next nonzero
                    // digit, only when something precedes it, and trailing zeros emit nothing. For
                    // example 105 gives 一百零五, 1001 gives 一千零一 and 110 gives 一百一十.
                    pendingZero = sb.Length > 0;
                    continue;
                }
                if (pendingZero)
                {
                    sb.Append('零');
                    pendingZero = false;
                }
                // 十至十九读作“十…”，不读“一十…”
                if (!(d == 1 && unit == 1 && sb.Length == 0))
                {
                    // The one is dropped only at the very start, so 12 gives 十二 while 112 keeps it
                    // as 一百一十二.
                    sb.Append(Digits[d]);
                }
                // Units[0] is empty, so the ones digit gets no unit.
                sb.Append(Units[unit]);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 大写罗马数字：I，II，III...
    /// </summary>
    public class UpperRomanNumDecorateSequence : DecoratableIntSequence
    {
        private static readonly int[] Values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        private static readonly string[] Symbols = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        public static string ToRoman(int value)
        {
            // Standard Roman numerals cover 1 to 3999; other values are returned as Arabic digits.
            if (value <= 0 || value >= 4000)
            {
                return value.ToString();
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Values.Length; i++)
            {
                // Greedy subtraction over the descending table, which lists subtractive pairs such
                // as CM and IV as entries; for example 1994 becomes M, CM, XC, IV, giving MCMXCIV.
                for (; value >= Values[i]; value -= Values[i])
                {
                    sb.Append(Symbols[i]);
                }
            }
            return sb.ToString();
        }

        protected override string Decorate(int value)
        {
            return ToRoman(value);
        }
    }

    /// <summary>
    /// 小写罗马数字：i，ii，iii...
    /// </summary>
    public class LowerRomanNumDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            // Lower-casing leaves the Arabic fallback for out-of-range values unchanged.
            return UpperRomanNumDecorateSequence.ToRoman(value).ToLowerInvariant();
        }
    }

    /// <summary>
    /// 圆括号小写罗马数字：(i)，(ii)...
    /// </summary>
    public class YKHLowerRomanNumDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            return "(" + UpperRomanNumDecorateSequence.ToRoman(value).ToLowerInvariant() + ")";
        }
    }

    /// <summary>
    /// 方括号小写罗马数字：[i]，[ii]...
    /// </summary>
    public class FKHLowerRomanNumDecorateSequence : DecoratableIntSequence
    {
        protected override string Decorate(int value)
        {
            return "[" + UpperRomanNumDecorateSequence.ToRoman(value).ToLowerInvariant() + "]";
        }
    }

    /// <summary>
    /// 序列家族：代码、名称、说明及序列类型
    /// </summary>
    public class SequenceFamily
    {
        /// <summary>
        /// Static and shared by every caller in the process; registrations persist until Clear.
        /// </summary>
        private static readonly SequenceFamilyCollection familys = new SequenceFamilyCollection();

        /// <summary>
        /// 已登记的序列家族
        /// </summary>
        public static SequenceFamilyCollection Familys
        {
            get { return familys; }
        }

        public SequenceFamily() { }

        public SequenceFamily(string code, string name, string desc, string typeFullName, string typeAssemblyName)
        {
            this.Code = code;
            this.Name = name;
            this.Desc = desc;
            this.TypeFullName = typeFullName;
            this.TypeAssemblyName = typeAssemblyName;
        }

        public string Code { get; protected set; }

        public string Name { get; protected set; }

        public string Desc { get; protected set; }

        public string TypeFullName { get; protected set; }

        public string TypeAssemblyName { get; protected set; }
    }

    /// <summary>
    /// 按代码登记的序列家族集合
    /// </summary>
    public class SequenceFamilyCollection
    {
        private readonly Dictionary<string, SequenceFamily> familys = new Dictionary<string, SequenceFamily>();

        /// <summary>
        /// 登记家族；同代码的家族被替换
        /// </summary>
        public void Regist(SequenceFamily family)
        {
            // Keyed by Code, so a family with a null code throws ArgumentNullException from the
            // dictionary.
            familys[family.Code] = family;
        }

        /// <summary>
        /// 按代码取家族，未登记的代码引发 KeyNotFoundException
        /// </summary>
        public SequenceFamily this[string code]
        {
            get { return familys[code]; }
        }

        public void Clear()
        {
            familys.Clear();
        }
    }
}
