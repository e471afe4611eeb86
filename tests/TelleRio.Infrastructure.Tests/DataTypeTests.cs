/*
 * Tests for the infrastructure data types. They cover TimeValue arithmetic, comparison, unit
 * conversion and its empty value; identifier formatting, case-insensitive SID comparison and
 * digests; name maps keyed by language; registries and multi-value dictionaries that keep
 * insertion order; index range helpers; and numbered sequences created from a type. Most tests
 * build their values locally. The sequence theory also registers a family under key "T" in the
 * shared SequenceFamily.Familys registry on every case.
 */
using System;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using Xunit;

namespace TelleRio.Infrastructure.Tests
{
    public class TimeValueTests
    {
        [Fact]
        public void TimingClockCountsDownOneSecondTicksToZero()
        {
            // As 008's TimingClock: limit 60 s, each tick adds FromStandard(1000 ms).
            TimeValue limit = new TimeValue(1, TimeValueUnit.Minute);
            // The loop adds one tick to duration each pass and stops only when the remainder limit
            // minus duration is exactly zero, so the ticks must add up to the limit with no
            // rounding drift.
            TimeValue duration = TimeValue.Zero;
            // The limit is 60000 standard units, so 60 ticks of 1000 land exactly on it.
            TimeValue tick = TimeValue.FromStandard(1000);
            int ticks = 0;
            while (!TimeValue.IsZero(limit - duration))
            {
                // Over the first 59 ticks the remainder is never smaller than one tick, so no tick
                // overshoots the limit before the last one.
                Assert.False(limit - duration < tick && ticks < 59);
                duration += tick;
                ticks++;
            }
            Assert.Equal(60, ticks);
            // Duration ends equal to the limit: not less than it and not greater.
            Assert.True(duration >= limit && !(duration > limit));
        }

        /// <summary>
        /// Cases: 120 min + 10 min = 130 min; 1 h + 30 s = 60 + 0.5 = 60.5 min; 500 ms + 1 s = 1500
        /// ms = 0.025 min.
        /// </summary>
        [Theory]
        [InlineData(120, TimeValueUnit.Minute, 10, TimeValueUnit.Minute, 130f)]
        [InlineData(1, TimeValueUnit.Hour, 30, TimeValueUnit.Second, 60.5f)]
        [InlineData(500, TimeValueUnit.Millisecond, 1, TimeValueUnit.Second, 0.025f)]
        public void SumOfMixedUnitsConvertsToMinutes(float a, TimeValueUnit ua, float b, TimeValueUnit ub, float minutes)
        {
            // ToMinute both converts the value and sets Unit to Minute, whatever units the
            // operands had.
            TimeValue sum = (new TimeValue(a, ua) + new TimeValue(b, ub)).ToMinute();
            Assert.Equal(TimeValueUnit.Minute, sum.Unit);
            // Compared to 3 decimal places because the value is a float.
            Assert.Equal(minutes, sum.Value, 3);
        }

        [Fact]
        public void DifferenceMayGoNegativeAndComparesBelowZero()
        {
            // 30 s minus 1 min gives -30 s; subtraction does not clamp at zero.
            TimeValue remain = new TimeValue(30, TimeValueUnit.Second) - TimeValue.FromTimeSpan(TimeSpan.FromMinutes(1));
            Assert.True(remain < TimeValue.Zero);
            Assert.Equal(TimeSpan.FromSeconds(-30), TimeValue.ToTimeSpan(remain));
            // Assert.Same shows that Min returns one of its own arguments, not a new value.
            Assert.Same(remain, TimeValue.Min(TimeValue.Zero, remain));
            // 5400000 standard units / 60000 per minute = 90 minutes.
            Assert.Equal(90, TimeValue.MakeStandard(5400000).ConvertTo(TimeValueUnit.Minute).ToIntegerValue());
        }

        [Fact]
        public void EmptySurvivesStandardRoundTripAndClone()
        {
            // Empty is stored as the database's null float (NaN) and read back through FromStandard.
            float stored = TimeValue.Empty.ToStandard();
            // IsEmptyValue tests the raw float, while IsEmpty tests a TimeValue.
            Assert.True(TimeValue.IsEmptyValue(stored));
            Assert.True(TimeValue.IsEmpty(TimeValue.FromStandard(stored)));
            Assert.True(TimeValue.IsEmpty(TimeValue.Empty.Clone()));
            // Zero and Empty stay distinct in both directions.
            Assert.False(TimeValue.IsEmpty(TimeValue.Zero));
            Assert.False(TimeValue.IsZero(TimeValue.Empty));
        }
    }

    public class IdentifierTests
    {
        [Fact]
        public void FormatAndNewSIDGiveCompactLowerCaseHex()
        {
            Guid guid = Guid.NewGuid();
            // Format gives the Guid's "N" form: 32 hex digits with no hyphens.
            Assert.Equal(guid.ToString("N"), Identifier.Format(guid));
            string sid = SIDObject.NewSID();
            Assert.Matches("^[0-9a-f]{32}$", sid);
            Assert.NotEqual(sid, SIDObject.NewSID());
        }

        /// <summary>
        /// Cases: null against null or "" is equal; a difference only in case is equal; null
        /// against a non-empty SID, or two different SIDs, is not equal.
        /// </summary>
        [Theory]
        [InlineData(null, null, true)]
        [InlineData(null, "", true)]
        [InlineData("ABCdef", "abcDEF", true)]
        [InlineData("abc", null, false)]
        [InlineData("abc", "abd", false)]
        public void EqualSIDIgnoresCaseAndTreatsNullAsEmpty(string a, string b, bool equal)
        {
            Assert.Equal(equal, Identifier.EqualSID(a, b));
            // Swapping the arguments checks that the comparison is symmetric.
            Assert.Equal(equal, Identifier.EqualSID(b, a));
        }

        [Fact]
        public void DigestIsStableHexAndUsedByTheDigestFormatter()
        {
            string sid = SIDObject.NewSID();
            // The digest has the same 32-hex shape as a SID, differs from its input and differs
            // between inputs.
            string digest = Identifier.GetDigest(sid);
            Assert.Matches("^[0-9a-f]{32}$", digest);
            Assert.NotEqual(sid, digest);
            Assert.NotEqual(digest, Identifier.GetDigest(SIDObject.NewSID()));
            Assert.Equal(digest, IdentifierFormatterDigest.GetInstance().FormatSID(sid));
        }

        [Fact]
        public void IdentifierListLooksUpSIDs()
        {
            // Index 0 holds an empty SID, which GetFirst returns but GetFirstByNotEmpty skips.
            IdentifierList list = new IdentifierList(new[] { "", "AA", "bb" });
            Assert.True(list.ContainsSID("aa"));
            // ContainsSID ignores case, but plain enumeration still holds "AA", so an exact match
            // for "aa" is absent.
            Assert.DoesNotContain("aa", list);
            Assert.Equal("AA", list.GetFirstByNotEmpty());
            Assert.Equal("", list.GetFirst());
            list.Appends(new[] { "cc" });
            // Appends adds at the end, after "", "AA" and "bb", so "cc" sits at index 3.
            Assert.Equal(3, list.IndexOf("cc"));
            Assert.False(list.IsEmpty());
            Assert.True(new IdentifierList().IsEmpty());
            // An empty list's GetFirst yields null rather than throwing.
            Assert.Null(new IdentifierList().GetFirst());
        }
    }

    public class LanguageAndCollectionTests
    {
        [Fact]
        public void LanguageFamiliesKeyTheNamesOfALanguage()
        {
            Assert.True(LanguageFamily.Zh.Equals(LanguageFamily.Zh));
            Assert.False(LanguageFamily.Zh.Equals(LanguageFamily.En));
            Assert.False(LanguageFamily.En.Equals(null));
            // The name starts with one Chinese entry; the indexer then adds an English one.
            Language name = new Language(new Language.LanguageItem(LanguageFamily.Zh.Code, "护照"));
            name[LanguageFamily.En.Code] = "Passport";
            // Assigning the same language code again replaces the earlier text.
            name[LanguageFamily.En.Code] = "passport";
            Assert.Equal("护照", name[LanguageFamily.Zh.Code]);
            Assert.Equal("passport", name[LanguageFamily.En.Code]);
            // A code with no entry reads back as null.
            Assert.Null(new Language()[LanguageFamily.Zh.Code]);
        }

        [Fact]
        public void RegistryAndCollectionDictionaryKeepInsertionOrder()
        {
            Registry<BasicInfo> rooms = new Registry<BasicInfo>();
            rooms.Regist("2", new BasicInfo("2", "考场(2)", "2"));
            rooms.Regist("1", new BasicInfo("1", "考场(1)", "1"));
            // Registering key "2" again replaces its value but keeps its first position, so
            // enumeration gives the new "2" before "1".
            rooms.Regist("2", new BasicInfo("2", "考场(二)", "2"));
            Assert.True(rooms.Exists("1"));
            Assert.False(rooms.Exists("3"));
            // An unknown key gives null, not an exception.
            Assert.Null(rooms.GetRegistObj("3"));
            Assert.Equal(new[] { "考场(二)", "考场(1)" }, rooms.EnumRegistObjs().Select(x => x.Name));

            CollectionDictionary<string, int> groups = new CollectionDictionary<string, int>();
            groups.Add("b", 1);
            groups.Add("a", 2);
            groups.Add("b", 3);
            // Keys come back in first-insertion order, and each key's values come back in the
            // order they were added.
            Assert.Equal(new[] { "b", "a" }, groups.Keys);
            Assert.Equal(new[] { 1, 3 }, groups.GetValue("b"));
            // A missing key gives an empty collection, not null.
            Assert.Empty(groups.GetValue("c"));
        }

        /// <summary>
        /// Cases for count 3: -1 is out of both ranges and counts as min-or-empty; 0 is in range
        /// and min; 2 is in range; 3 is past the items but still a valid insert position; 4 is out
        /// of both.
        /// </summary>
        [Theory]
        [InlineData(-1, 3, true, true, true)]
        [InlineData(0, 3, false, false, true)]
        [InlineData(2, 3, false, false, false)]
        [InlineData(3, 3, true, false, false)]
        [InlineData(4, 3, true, true, false)]
        public void IndexRanges(int index, int count, bool outOfRange, bool outOfInsertRange, bool minOrEmpty)
        {
            // OutOfRangeWithCount and InRangeWithCount are exact complements.
            Assert.Equal(outOfRange, Index.OutOfRangeWithCount(index, count));
            Assert.Equal(!outOfRange, Index.InRangeWithCount(index, count));
            Assert.Equal(outOfInsertRange, Index.OutOfInsertRange(index, count));
            Assert.Equal(minOrEmpty, Index.IsMinOrEmpty(index));
            // Only -1 counts as the empty index.
            Assert.Equal(index == -1, Index.IsEmpty(index));
        }

        [Fact]
        public void LettersFollowOneBasedSequences()
        {
            // Sequence numbers are 1-based, so 1, 3, 4 become A, C, D, joined by the separator.
            Assert.Equal("A,C,D", Letter.FormatLetersToUpperBySeqs(new[] { 1, 3, 4 }, ","));
            // ToIndex and FromIndex shift between 1-based sequence numbers and 0-based indexes.
            Assert.Equal(0, IntSequence.ToIndex(1));
            Assert.Equal(1, IntSequence.FromIndex(0));
        }
    }

    public class SequenceTests
    {
        /// <summary>
        /// Each case calls NextSeqValue steps times and expects that number's text. 105 inserts 零
        /// for the missing tens, 110 keeps 一 before 十, and brackets come from the YKH and FKH
        /// variants.
        /// </summary>
        [Theory]
        [InlineData(typeof(ArabicNumDecorateSequence), 3, "3")]
        [InlineData(typeof(YKHArabicNumDecorateSequence), 3, "(3)")]
        [InlineData(typeof(FKHArabicNumDecorateSequence), 3, "[3]")]
        [InlineData(typeof(ZhNumDecorateSequence), 10, "十")]
        [InlineData(typeof(ZhNumDecorateSequence), 21, "二十一")]
        [InlineData(typeof(ZhNumDecorateSequence), 105, "一百零五")]
        [InlineData(typeof(ZhNumDecorateSequence), 110, "一百一十")]
        [InlineData(typeof(UpperRomanNumDecorateSequence), 14, "XIV")]
        [InlineData(typeof(LowerRomanNumDecorateSequence), 9, "ix")]
        [InlineData(typeof(YKHLowerRomanNumDecorateSequence), 4, "(iv)")]
        [InlineData(typeof(FKHLowerRomanNumDecorateSequence), 2, "[ii]")]
        public void DecoratedSequencesNumberEachStep(Type type, int steps, string text)
        {
            // Created by type name as SNSequenceFamily does, then advanced like 008's SN mapping.
            SequenceFamily.Familys.Regist(new SequenceFamily("T", "test", "", type.FullName, type.Assembly.GetName().Name));
            // The family just registered is read back by its key through the indexer.
            SequenceFamily family = SequenceFamily.Familys["T"];
            // The sequence is built from the type alone, so each sequence type needs a public
            // parameterless constructor.
            DecoratableIntSequence seq = (DecoratableIntSequence)Activator.CreateInstance(type);
            Assert.Equal(type.FullName, family.TypeFullName);
            seq.Suffix = "、";
            // Each NextSeqValue advances by one from zero, so the final value equals steps.
            for (int i = 0; i < steps; i++) seq.NextSeqValue();
            Assert.Equal(text, seq.GetValueTextWithoutSuffix());
            // Only GetValueText appends the suffix; GetValueTextWithoutSuffix leaves it off.
            Assert.Equal(text + "、", seq.GetValueText());
        }

        [Fact]
        public void NullSequenceCountsButShowsNothing()
        {
            // The null sequence still counts, but its text is empty even with a suffix set.
            DecoratableIntSequence seq = new NullDecorateSequence { Suffix = "." };
            Assert.Equal(1, seq.NextSeqValue());
            Assert.Equal(string.Empty, seq.GetValueText());
            // Zero starts at 0, and NextValue increments the value and then returns it, leaving
            // Value at the last number handed out.
            IntSequence objSeq = IntSequence.Zero();
            Assert.Equal(1, objSeq.NextValue());
            Assert.Equal(2, objSeq.NextValue());
            Assert.Equal(2, objSeq.Value);
        }
    }
}
