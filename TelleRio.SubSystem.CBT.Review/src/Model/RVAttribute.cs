/*
 * Builds an attribute value collection for a review item by wrapping each of the item's attribute
 * values, paired with the item's AttributeSet tag, in a QBBZAttributeValue; an item with no values
 * yields an empty list.
 */
using TelleRio.SubSystem.CBT.Model.Attribute.Value;

using TelleRio.SubSystem.CBT.QB.Exchange.Domain;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class RVAttribute
    {
        public static IAttributeValueCollection GetAttrValuesFromRVItem(RVItem rvItem)
        {
            var result = new AttributeValueList();

            foreach (var av in rvItem.Item.AttributeVals)
            {
                var attrValue = new QBBZAttributeValue(av, rvItem.Item.GetAttributeSetTagByType<AttributeSet>());
                result.Add(attrValue);
            }

            return result;
        }
    }
}
