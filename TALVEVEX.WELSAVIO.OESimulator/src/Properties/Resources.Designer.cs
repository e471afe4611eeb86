namespace TALVEVEX.WELSAVIO.OE.Properties
{
    /// <summary>
    /// 强类型资源类：工具栏图片
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("TALVEVEX.WELSAVIO.OE.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap contact01 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("contact01");
        internal static global::System.Drawing.Bitmap contact02 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("contact02");
        internal static global::System.Drawing.Bitmap contact03 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("contact03");
        internal static global::System.Drawing.Bitmap main05 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("main05");
        internal static global::System.Drawing.Bitmap main06 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("main06");
        internal static global::System.Drawing.Bitmap main09 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("main09");
    }
}
