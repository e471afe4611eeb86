/*
 * Abstract contact entry that can name its group and give a display text.
 */
namespace TelleRio.Biz.DataField.Contact
{
    public abstract class BaseContactItem
    {
        public abstract BaseContactGroup GetContactGroup();
        public abstract string GetDesc();
    }
}
