/*
 * Wraps a LayoutDirection so it can be read or written either as an int through Value or as the
 * enum through EnumValue. Both views share one field, and implicit conversions run in both
 * directions.
 */
using TelleRio.Biz.DataField;

namespace TelleRio.Biz.Model.Item
{
    public class LayoutDirectionWrapper
    {
        private LayoutDirection _t ;
        public int Value
        {
            get { return (int)_t ; }
            // The cast does no check, so an int with no matching member is stored as it is.
            set { _t = (LayoutDirection)value ; }
        }
        public LayoutDirection EnumValue
        {
            get { return _t; }
            set { _t = value; }
        }

        public static implicit operator LayoutDirectionWrapper(LayoutDirection ldt)
        {
            return new LayoutDirectionWrapper() { EnumValue = ldt };
        }
        public static implicit operator LayoutDirection(LayoutDirectionWrapper ldtw)
        {
            // A null wrapper converts to Vertical instead of throwing.
            if( ldtw == null )
                return LayoutDirection.Vertical ;
            return ldtw.EnumValue;
        }

        public static LayoutDirectionWrapper MakeFromIntValue(int value)
        { return new LayoutDirectionWrapper() { Value = value }; }
    }
}
