namespace TALVEVEX.WELSAVIO.OE.Common
{
    /// <summary>
    /// ListViewItem扩展
    /// </summary>
    public class ListViewItemExtend : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// ListView加载Text
        /// </summary>
        public override string ToString()
        {
            // The list control draws an item through ToString, so this returns the visible Text
            // rather than the default type-and-text form.
            return Text;
        }

        /// <summary>
        /// 临时ListViewItem
        /// </summary>
        public bool IsTemp = false;

    }
}
