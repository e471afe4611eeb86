/*
 * Wraps a TextEntryType so it can be read or set either as the enum or as its int value, with
 * implicit conversions in both directions.
 */
namespace TelleRio.Biz.Model.Item
{
    public class TextEntryTypeWrapper
    {
        private TextEntryType _t;

        public int Value
        {
            get { return (int)_t; }
            // The cast does not validate its input, so an int with no named member is stored as
            // is.
            set { _t = (TextEntryType)value; }
        }

        public TextEntryType EnumValue
        {
            get { return _t; }
            set { _t = value; }
        }

        public static implicit operator TextEntryTypeWrapper(TextEntryType qc)
        {
            return new TextEntryTypeWrapper { EnumValue = qc };
        }

        public static implicit operator TextEntryType(TextEntryTypeWrapper irt)
        {
            // A null wrapper converts to NoConstraint instead of throwing.
            if (irt == null) return TextEntryType.NoConstraint;
            return irt.EnumValue;
        }

        public static TextEntryTypeWrapper MakeFromIntValue(int value)
        {
            return new TextEntryTypeWrapper { Value = value };
        }
    }
}
