/*
 * Wraps an ItemResourceType so it can be read or written either as an int through Value or as the
 * enum through EnumValue. Both views share one field, and implicit conversions run in both
 * directions.
 */
using TelleRio.Biz.DataField;

namespace TelleRio.Biz.Model.Item
{
    public class ItemResourceTypeWrapper
    {
        private ItemResourceType _t ;
        public int Value
        {
            get { return (int)_t ; }
            // The cast does no check, so an int with no matching member is stored as it is.
            set { _t = (ItemResourceType)value ; }
        }
        public ItemResourceType EnumValue
        {
            get { return _t; }
            set { _t = value; }
        }

        public static implicit operator ItemResourceTypeWrapper(ItemResourceType qc)
        {
            return new ItemResourceTypeWrapper() { EnumValue = qc };
        }
        public static implicit operator ItemResourceType(ItemResourceTypeWrapper irt)
        {
            // A null wrapper converts to Image instead of throwing.
            if( irt == null )
                return ItemResourceType.Image ;
            return irt.EnumValue;
        }

        public static ItemResourceTypeWrapper MakeFromIntValue(int value)
        { return new ItemResourceTypeWrapper() { Value = value }; }
    }
}
