/*
 * Tests match operators that format two attribute values and then compare them, and the saving and
 * loading of operators as versioned text. The nested Value class wraps any object, so the Match
 * helper can hand an operator raw strings, numbers, dates, lists or null. Operators come from
 * family codes through OperatorFamily and go to and from text through OperatorFactory; formatter
 * flags control full-width folding, trimming, punctuation, whitespace and case before comparison.
 */
using System;
using System.Collections.Generic;
using TelleRio.Support.Specification.Define;
using TelleRio.Support.Specification.Formatter.Extends;
using TelleRio.Support.Specification.Operator;
using TelleRio.Support.Specification.Operator.Match;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;

namespace TelleRio.Support.Specification.Tests
{
    public class SpecificationTests
    {
        /// <summary>
        /// Returns the wrapped object unchanged, so each test sets the exact value an operator
        /// sees, null included.
        /// </summary>
        private class Value : ISpecAttrValue
        {
            private readonly object v;
            public Value(object v) { this.v = v; }
            public object GetCalcValue() { return v; }
        }

        private static bool Match(MatchOperatorBase op, object v1, object v2)
        {
            return op.Match(new Value(v1), new Value(v2));
        }

        [Fact]
        public void SavedSpecificationEvaluatesAfterLoad()
        {
            var saved = new StringEqualMatchOperator();
            saved.AttrValueFormatter.CaseSensitive = true;
            saved.AttrValueFormatter.NoPunctuation = true;
            string text = OperatorFactory.SaveToStringWithVersion(saved);

            var loaded = (MatchOperatorBase)OperatorFactory.LoadFromStringWithVersion(text);

            Assert.IsType<StringEqualMatchOperator>(loaded);
            // Matching " Ａbc，。 " with "Abc" needs full-width folding, trimming and punctuation
            // removal all to apply, and "abc" fails only because case sensitivity survived the
            // save and load.
            Assert.True(Match(loaded, " Ａbc，。 ", "Abc"));
            Assert.False(Match(loaded, "abc", "Abc"));
        }

        [Fact]
        public void LoadHandlesLegacyCodeAndEmptyText()
        {
            // A bare family code with no version part still loads; empty text loads as null, and
            // null saves as empty text.
            Assert.IsType<StringListEqualMatchOperator>(OperatorFactory.LoadFromStringWithVersion("OPER_FAMI_0005"));
            Assert.Null(OperatorFactory.LoadFromStringWithVersion(""));
            Assert.Equal(string.Empty, OperatorFactory.SaveToStringWithVersion(null));
        }

        [Fact]
        public void UnknownFamilyCodeMakesNoOperator()
        {
            // An unknown code yields null from both calls rather than an exception.
            Assert.Null(OperatorFamily.MakeOperatorByCode("OPER_FAMI_9999"));
            Assert.Null(OperatorFactory.LoadFromStringWithVersion("OPER_FAMI_9999"));
        }

        [Fact]
        public void OperatorWithoutFormatterCannotBeSaved()
        {
            Assert.Throws<NotSupportedException>(() => OperatorFactory.SaveToStringWithVersion(new FloatEqualMatchOperator()));
        }

        [Fact]
        public void EveryFamilyMakesAnOperatorOfItsOwnFamily()
        {
            foreach (OperatorFamily family in OperatorFamily.Familys)
            {
                OperatorBase op = OperatorFamily.MakeOperatorByCode(family.Code);
                Assert.Equal(family, op.GetFamily());
                // Equal is enough for the operator made from a code, but the factory's operator
                // must return the very same family instance.
                Assert.Same(family, MatchOperatorFactory.MakeOperator(family).GetFamily());
            }
            // Exactly 12 families are registered; GetByType finds a family by operator type, and
            // an unknown code in the indexer gives null.
            Assert.Equal(12, new List<OperatorFamily>(OperatorFamily.Familys).Count);
            Assert.Equal("等于(整数)", OperatorFamily.Familys.GetByType<IntegerEqualMatchOperator>().GetDescription());
            Assert.Null(OperatorFamily.Familys["OPER_FAMI_9999"]);
        }

        [Theory]
        // 无序列表：个数相同、顺序无关
        [InlineData("OPER_FAMI_0005", "a, B", "b,a", true)]
        [InlineData("OPER_FAMI_0005", "a,b", "a,c", false)]
        [InlineData("OPER_FAMI_0005", "a,b", "a,b,b", false)]
        [InlineData("OPER_FAMI_0005", "a,a", "a,b", false)]
        // 包含(字符串)
        [InlineData("OPER_FAMI_0007", "Hello World", "WORLD", true)]
        [InlineData("OPER_FAMI_0007", "Hello", "bye", false)]
        // 等于其中之一：换行分隔
        [InlineData("OPER_FAMI_0008", "Red", "blue\r\nred", true)]
        [InlineData("OPER_FAMI_0008", "Red", "blue\nredd", false)]
        // 包含其中之一：空白项跳过
        [InlineData("OPER_FAMI_0009", "a red car", "\n \nRED", true)]
        [InlineData("OPER_FAMI_0009", "a red car", "\n \n", false)]
        // 忽略
        [InlineData("OPER_FAMI_0010", "x", "y", true)]
        // 被包含（子集）
        [InlineData("OPER_FAMI_0011", "B, a", "a,b,c", true)]
        [InlineData("OPER_FAMI_0011", "a,a", "a", false)]
        [InlineData("OPER_FAMI_0011", "a,d", "a,b,c", false)]
        // 列表包含列表
        [InlineData("OPER_FAMI_0012", "a, B, c", "b,a", true)]
        [InlineData("OPER_FAMI_0012", "a", "a,b", false)]
        [InlineData("OPER_FAMI_0012", "a,b,c", "a,d", false)]
        public void StringOperatorsMatch(string code, string v1, string v2, bool expected)
        {
            // Worked cases: "a, B" matches "b,a" because items are trimmed and lower-cased by
            // default and order is ignored; "a,b" against "a,b,b" fails on count; "a,a" against
            // "a,b" and "a,a" against "a" fail, so duplicates count; "blue\nredd" fails because
            // only whole lines match; "\n \n" fails because blank lines are skipped and nothing is
            // left.
            Assert.Equal(expected, Match((MatchOperatorBase)OperatorFamily.MakeOperatorByCode(code), v1, v2));
        }

        [Fact]
        public void TypedOperatorsCompareRawValues()
        {
            Assert.True(Match(new IntegerEqualMatchOperator(), 3, 3));
            Assert.False(Match(new IntegerEqualMatchOperator(), 3, 4));
            Assert.True(Match(new FloatEqualMatchOperator(), 1.5f, 1.5f));
            // NaN must not match NaN, the same result as float ==.
            Assert.False(Match(new FloatEqualMatchOperator(), float.NaN, float.NaN));
            Assert.True(Match(new DateTimeEqualMatchOperator(), new DateTime(2020, 1, 2), new DateTime(2020, 1, 2)));
            var ordered = new StringListOrderEqualMatchOperator();
            Assert.True(Match(ordered, new List<string> { "a", "b" }, new List<string> { "a", "b" }));
            // With raw lists, both order and case decide the result.
            Assert.False(Match(ordered, new List<string> { "a", "b" }, new List<string> { "b", "a" }));
            Assert.False(Match(ordered, new List<string> { "a" }, new List<string> { "A" }));
        }

        [Theory]
        [InlineData("  Ａｂ，Ｃ  ", true, true, false, false, true, false, "ab,c")]
        [InlineData("  Ａｂ  ", false, true, false, false, true, false, "ａｂ")]
        [InlineData(" a ", true, false, false, false, true, false, " a ")]
        [InlineData("a,b.c！", true, true, true, false, true, false, "abc")]
        [InlineData("a  b\t\tc", true, true, false, false, true, false, "a b c")]
        [InlineData("a  b\tc", true, true, false, true, true, false, "ab\tc")]
        [InlineData("a  b", true, true, false, false, false, false, "a  b")]
        [InlineData("AbC", true, true, false, false, true, true, "AbC")]
        public void StringFormatterRules(string input, bool fullWidth, bool trim, bool noPunctuation,
            bool noWhitespace, bool onlyOneWhitespace, bool caseSensitive, string expected)
        {
            var f = new StringSpecAttrValueFormatter
            {
                IgnoreFullWidth = fullWidth, IsTrim = trim, NoPunctuation = noPunctuation,
                NoWhitespace = noWhitespace, OnlyOneWhitespace = onlyOneWhitespace, CaseSensitive = caseSensitive
            };
            var list = new StringListSpecAttrValueFormatter
            {
                IgnoreFullWidth = fullWidth, IsTrim = trim, NoPunctuation = noPunctuation,
                NoWhitespace = noWhitespace, OnlyOneWhitespace = onlyOneWhitespace, CaseSensitive = caseSensitive
            };
            // Both formatters take the same flags and must give the same text. Row one: full-width
            // "Ａｂ，Ｃ" folds to "Ab,C", is trimmed and lower-cased to "ab,c", and the comma stays
            // because punctuation removal is off. Without folding, "Ａｂ" is only lower-cased.
            // OnlyOneWhitespace turns the spaces and tabs of "a  b\t\tc" into single spaces; with
            // NoWhitespace as well, "a  b\tc" loses its spaces but keeps the tab; with neither
            // flag, "a  b" is unchanged.
            Assert.Equal(expected, f.Format(new Value(input)));
            Assert.Equal(expected, list.GetFormatterString(input));
        }

        [Fact]
        public void ListFormatterSplitsOnCommasAndTreatsNullAsOneEmptyEntry()
        {
            var f = new StringListSpecAttrValueFormatter();
            // By default the list is split on commas and each item is trimmed, lower-cased and has
            // inner space runs collapsed; a trailing comma leaves an empty last item, null gives
            // one empty item, and the string formatter gives an empty string.
            Assert.Equal(new List<string> { "a", "b c", "" }, f.Format(new Value(" A ,b   c,")));
            Assert.Equal(new List<string> { "" }, f.Format(new Value(null)));
            Assert.Equal(string.Empty, new StringSpecAttrValueFormatter().Format(new Value(null)));
        }
    }
}
