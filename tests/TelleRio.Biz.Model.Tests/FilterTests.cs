/*
 * Checks the generic filters against in-memory queryables: CommonFilter applies a property key, an
 * operator and a value array to a small list of Row objects, and CommonAttributesFilter matches
 * Items by an attribute value. The equality test expects filters with the same key and operator to
 * differ once their value types or attribute target types differ. The last tests round-trip answer
 * content and aspect tag sets through their string forms and look up tags by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Answer;
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Filter;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Tag;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Minimal row type: Name is joined into the expected result string and Score is what the
        /// number filters compare.
        /// </summary>
        public class Row
        {
            public string Name { get; set; }
            public int Score { get; set; }
        }

        /// <summary>
        /// Fixed data shared by every case, with scores 1, 5 and 9. Greater 4 keeps beta and gamma,
        /// and Between 1 and 5 keeps alpha and beta, so both bounds count as inside.
        /// </summary>
        private static readonly Row[] rows = { new Row { Name = "alpha", Score = 1 }, new Row { Name = "beta", Score = 5 }, new Row { Name = "gamma", Score = 9 } };

        /// <summary>
        /// The NotContains case expects an empty string because every name contains an 'a'.
        /// </summary>
        [Theory]
        [InlineData("Score", FilterOperator.Greater, new object[] { 4 }, "beta,gamma")]
        [InlineData("Score", FilterOperator.Between, new object[] { 1, 5 }, "alpha,beta")]
        [InlineData("Score", FilterOperator.In, new object[] { 1, 9 }, "alpha,gamma")]
        [InlineData("Name", FilterOperator.StartsWith, new object[] { "b" }, "beta")]
        [InlineData("Name", FilterOperator.NotContains, new object[] { "a", "e" }, "")]
        public void CommonFilterSelectsRows(string key, FilterOperator op, object[] values, string expected)
        {
            var filter = new CommonFilter<Row> { Key = key, Operator = op, Value = values };
            // Matches are joined with commas in the order they come out, so the expected text also
            // checks that filtering keeps the row order.
            Assert.Equal(expected, string.Join(",", filter.FilterQuery(rows.AsQueryable()).Select(x => x.Name)));
        }

        [Fact]
        public void FilterWithoutValueIsRejected()
        {
            // No Value is set, so HasValue is false and building the lambda is expected to throw
            // MethodAccessException instead of producing an expression.
            var filter = new CommonFilter<Row> { Key = "Score", Operator = FilterOperator.Equal };
            Assert.False(filter.HasValue);
            Assert.Throws<MethodAccessException>(() => filter.ParseLambda(FilterMode.Client));
        }

        [Fact]
        public void FiltersBuildingDifferentExpressionsAreNotEqual()
        {
            var number = new CommonFilter<Row> { Key = "Score", Operator = FilterOperator.Equal, Value = new object[] { 1 } };
            // This filter has the same key and operator as number but holds the string "1". The
            // two are expected to be unequal and to count as two entries in a HashSet.
            var text = new CommonFilter<Row> { Key = "Score", Operator = FilterOperator.Equal, Value = new object[] { "1" } };
            Assert.Equal(number, new CommonFilter<Row> { Key = "Score", Operator = FilterOperator.Equal, Value = new object[] { 1 } });
            Assert.NotEqual(number, text);
            Assert.Equal(2, new HashSet<CommonFilter<Row>> { number, text }.Count);

            // These two attribute filters differ only in TargetType, and that difference alone is
            // expected to make them unequal.
            var date = new CommonAttributesFilter<Item.Item> { Key = "d", Operator = FilterOperator.Equal, Value = new object[] { "x" }, TargetType = AttributesFilterTargetType.AttributeDateVal };
            var time = new CommonAttributesFilter<Item.Item> { Key = "d", Operator = FilterOperator.Equal, Value = new object[] { "x" }, TargetType = AttributesFilterTargetType.AttributeTimeVal };
            Assert.NotEqual(date, time);
        }

        [Fact]
        public void AttributesFilterMatchesItemsByAttributeValue()
        {
            var hard = new Item.Item();
            hard.AttributeVals.Add(new AttributeVal { AttributeSID = "lvl", NumeralVal = 3 });
            var easy = new Item.Item();
            easy.AttributeVals.Add(new AttributeVal { AttributeSID = "lvl", NumeralVal = 1 });
            // The threshold is the decimal 2m. With GreaterOrEqual, only the item whose lvl value
            // is 3 passes; the one with 1 does not.
            var filter = new CommonAttributesFilter<Item.Item> { Key = "lvl", Operator = FilterOperator.GreaterOrEqual, Value = new object[] { 2m } };
            Assert.Equal(new[] { hard }, filter.FilterQuery(new List<Item.Item> { hard, easy }.AsQueryable()).ToArray());
        }

        [Fact]
        public void AnswerContentAndTagsRoundTrip()
        {
            Assert.Equal(new[] { "A", "D" }, AnswerContent.SplitAnswerContent(AnswerContent.JoinAnswerContent(new[] { "A", "D" })));
            // A null content string is expected to split into an empty sequence rather than throw.
            Assert.Empty(AnswerContent.SplitAnswerContent(null));

            var tags = new AspectTagSet(new[] { new AspectTag("lang", "zh") });
            var back = new AspectTagSet();
            // The set is saved to a string and loaded into a fresh set, so the lookup and the
            // matches below run on the loaded copy.
            back.LoadFromString(tags.SaveToString());
            Assert.Equal("zh", back.GetTag("lang").Value);
            Assert.True(back.Match(new AspectTag("lang", "zh")));
            Assert.False(back.Match(new AspectTag("lang", "en")));
        }

        [Fact]
        public void GenericTagLookupReturnsNullForUnknownName()
        {
            var tags = new AspectTagSet(new[] { new AspectTag("lang", "zh") });
            // A name that is absent from the set gives null instead of an exception.
            Assert.Null(tags.GetTag<AspectTag>("level"));
        }
    }
}
