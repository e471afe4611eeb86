/*
 * Concrete definition for attributes whose value is a list of strings held in CharsValueElement.
 * The single-string form is made by AnswerContent.JoinAnswerContent over the non-empty elements.
 * It is parsed back with AnswerContent.SplitAnswerContent, giving one element per piece.
 */
using System;
using System.Linq;
using TelleRio.Biz.Model.Answer;

namespace TelleRio.Biz.Model.Attribute.Def
{
    /// <summary>
    /// 字符列表属性的定义：值为若干字符串，单个字符串形式以逗号分隔
    /// </summary>
    [Serializable]
    public class ListOfCharAttributeDef : AttributeDefination<CharsValueElement>
    {
        public override AttributeValueElementType AllowedValueElementType
        {
            get { return AttributeValueElementType.String; }
        }

        /// <summary>
        /// 各元素文本以逗号连接
        /// </summary>
        public static string GetElementsDisplayText(AttributeValue<CharsValueElement> value)
        {
            // Null gives an empty string, and null or empty elements are left out before joining.
            return value == null ? string.Empty : AnswerContent.JoinAnswerContent(value.Where(x => x != null && !x.IsEmpty).Select(x => x.Value));
        }

        protected override int CompareElement(CharsValueElement x, CharsValueElement y)
        {
            // Uses ordinal comparison, so ordering follows character codes and does not depend on
            // culture.
            return string.CompareOrdinal(x.Value, y.Value);
        }

        public override string CompressValueToSingleString(AttributeValue<CharsValueElement> value)
        {
            // Null stays null here, unlike in GetElementsDisplayText, so a missing value and an
            // empty value can be told apart.
            return value == null ? null : GetElementsDisplayText(value);
        }

        public override bool TryGenerateValueFromSingleString(string str, out AttributeValue<CharsValueElement> value)
        {
            value = null;
            // Null input fails with a null value. Any other string succeeds, even one that splits
            // into no pieces.
            if (str == null)
            {
                return false;
            }
            value = NewValue();
            value.AddRange(AnswerContent.SplitAnswerContent(str).Select(x => new CharsValueElement { Value = x }));
            return true;
        }

        public override object Clone()
        {
            ListOfCharAttributeDef def = new ListOfCharAttributeDef();
            def.DefaultValue = DefaultValue == null ? null : DefaultValue.Clone() as AttributeValue<CharsValueElement>;
            // The constraint and the domain are copied when they implement ICloneable, as
            // ListAttributeValueDomain does; otherwise the clone shares the same instance.
            def.ElementConstraint = ElementConstraint is ICloneable ? (ElementConstraint as ICloneable).Clone() as IAttributeElementConstraint<CharsValueElement> : ElementConstraint;
            def.Domain = Domain is ICloneable ? (Domain as ICloneable).Clone() as IAttributeValueDomain<CharsValueElement> : Domain;
            return def;
        }
    }
}
