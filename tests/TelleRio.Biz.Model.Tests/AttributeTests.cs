/*
 * Checks the list-of-characters attribute: its definition survives AttributeDefSerializer, values
 * parse from one comma-separated string, and Verify applies the element constraint (maximum
 * length, regular expression) and the value domain. The range test calls the constraint's Verify
 * directly with NumeralValueElement bounds and a comparer.
 */
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Attribute.Def;
using TelleRio.Biz.Model.Attribute.Imp;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    public class AttributeTests
    {
        [Fact]
        public void ListOfCharAttributeKeepsValuesAndDefinitionThroughText()
        {
            // Each element may hold at most 3 characters, and the domain allows only 易 and 难.
            var def = new ListOfCharAttributeDef { ElementConstraint = new CharsAttributeElementConstraint { MaxLength = 3 } };
            var domain = new ListAttributeValueDomain<CharsValueElement>();
            domain.Elements.Add(new CharsValueElement { Value = "易" });
            domain.Elements.Add(new CharsValueElement { Value = "难" });
            def.Domain = domain;

            IAttributeDefination back;
            // The definition goes to text and back, and the attribute is built from the reloaded
            // one, so domain and constraint must survive the round trip for Verify to pass.
            AttributeDefSerializer.Deserialize(AttributeDefSerializer.Serialize(def), out back);
            IAttribute attr = AttributeFactory.Create(back, "难度");
            // Both values are in the domain and within length, so Verify below passes; DisplayText
            // joins them with a comma again.
            Assert.True(attr.InitValueFromSingleString("易,难"));
            Assert.Equal("易,难", attr.DisplayText);
            Assert.True(attr.HasDomain && attr.HasElementConstraint);
            string msg;
            Assert.True(attr.Verify(out msg));
        }

        /// <summary>
        /// Maximum length is 3, so "abcd" fails on length, and "^b" fails because "ab" starts with
        /// a; the last two rows repeat failures on a clone to show it keeps the constraint.
        /// </summary>
        [Theory]
        [InlineData("ab", null, true)]
        [InlineData("abcd", null, false)]
        [InlineData("ab", "^a", true)]
        [InlineData("ab", "^b", false)]
        [InlineData("abcd", null, false, true)]
        [InlineData("ab", "^b", false, true)]
        public void CharsConstraintChecksLengthAndPattern(string value, string pattern, bool expected, bool cloned = false)
        {
            var attr = new ListOfCharAttribute("x", new ListOfCharAttributeDef { ElementConstraint = new CharsAttributeElementConstraint { MaxLength = 3, RegxPattern = pattern } });
            if (cloned)
            {
                attr = (ListOfCharAttribute)attr.Clone();
            }
            attr.InitValueFromSingleString(value);
            string msg;
            Assert.Equal(expected, attr.Verify(out msg));
        }

        [Fact]
        public void ValueOutsideDomainFailsAndEmptyValueHasNone()
        {
            var def = new ListOfCharAttributeDef { Domain = new ListAttributeValueDomain<CharsValueElement>() };
            var attr = new ListOfCharAttribute("x", def);
            Assert.False(attr.HasValue);
            // Adding to InnerValue directly skips parsing; the empty domain then rejects z, and
            // the message names it.
            attr.InnerValue.Add("z");
            string msg;
            Assert.False(attr.Verify(out msg));
            Assert.Contains("z", msg);
        }

        [Theory]
        [InlineData(5, true, true)]
        [InlineData(10, true, true)]
        [InlineData(10, false, false)]
        [InlineData(11, true, false)]
        public void RangeConstraintHonoursBoundary(int value, bool allowBoundary, bool expected)
        {
            // Bounds are 1 and 10; IsAllowBoundary decides whether 10 itself passes, 5 passes, and
            // 11 fails even with boundaries allowed.
            var range = new RangeAttributeElementConstraint<NumeralValueElement>
            {
                MinValue = new NumeralValueElement { Value = 1 },
                MaxValue = new NumeralValueElement { Value = 10 },
                IsAllowBoundary = allowBoundary
            };
            string msg;
            // The comparer reads the number inside each element, which is how the constraint
            // orders values.
            Assert.Equal(expected, range.Verify(new NumeralValueElement { Value = value }, (a, b) => a.Value.Value.CompareTo(b.Value.Value), out msg));
        }
    }
}
