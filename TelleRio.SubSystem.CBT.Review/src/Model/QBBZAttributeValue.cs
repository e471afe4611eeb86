/*
 * Exposes one stored attribute value through IAttributeValue in read-only form, turning it into a
 * string according to its definition's type. The definition is looked up once in the given
 * attribute set at construction. Writing, loading from a string and byte conversion all throw
 * NotSupportedException.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Attribute;
using TelleRio.SubSystem.CBT.Model.Attribute.Value;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class QBBZAttributeValue : IAttributeValue 
    {
        private AttributeVal attrVal;
        private AttributeDef attrDef;
        private AttributeSet attrSet;

        public QBBZAttributeValue(AttributeVal attrVal, AttributeSet attrSet)
        {
            this.attrVal = attrVal;
            this.attrSet = attrSet;

            // The value's AttributeSID selects the definition from the set, and later calls use
            // that definition, so the set needs to hold it.
            attrDef = attrSet.GetAttributeDefByAttrDefSID(attrVal.AttributeSID);
        }

        public AttributeBase GetAttribute()
        {
            return new QBBZAttribute(attrDef);
        }

        public object GetValueObject()
        {
            switch (attrDef.Type.EnumValue)
            {
                case AttriDefTypes.DateTime:
                    // A missing value gives an empty string; otherwise the format is
                    // year-month-day with 24-hour time and seconds.
                    return attrVal.DateTimeVal.HasValue ? attrVal.DateTimeVal.Value.ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                case AttriDefTypes.File:
                    // File values are never returned here; any File attribute yields an empty
                    // string.
                    return String.Empty;
                case AttriDefTypes.ListOfChar:
                    return attrVal.StringVal;
                case AttriDefTypes.TreeOfChar:
                    return attrVal.StringVal;
                case AttriDefTypes.SingleChar:
                    return attrVal.StringVal;
                case AttriDefTypes.SingleNum:
                    // Uses the decimal's current-culture ToString, and a missing number becomes an
                    // empty string.
                    return attrVal.NumeralVal.HasValue ? attrVal.NumeralVal.Value.ToString() : String.Empty;
                case AttriDefTypes.ListOfNum:
                    return attrVal.StringVal;
                default:
                    return String.Empty;
            }
        }

        public void SetValueObject(object valueObject)
        {
            throw new NotSupportedException();
        }

        public string SaveValueObjectToString()
        {
            return Convert.ToString(this.GetValueObject());
        }

        public void LoadValueObjectFromString(string s)
        {
            throw new NotSupportedException();
        }

        public byte[] SaveValueObjectToBytes()
        {
            throw new NotSupportedException();
        }

        public void LoadValueObjectFromBytes(byte[] bytes)
        {
            throw new NotSupportedException();
        }
    }
}
