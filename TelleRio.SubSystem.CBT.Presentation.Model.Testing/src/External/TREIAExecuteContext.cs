/*
 * Holds the item content text and the item resource directory path given to an external
 * interaction application when it runs. The constructor sets both, either can be replaced later,
 * and neither is checked, so null or empty values pass through unchanged.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.External
{
    public class TREIAExecuteContext
    {
        private string itemContent;
        private string itemResourceDirPath;
        public TREIAExecuteContext(string itemContent, string itemResourceDirPath)
        {
            this.ItemContent = itemContent;
            this.ItemResourceDirPath = itemResourceDirPath;
        }

        public string ItemContent
        {
            get
            {
                return this.itemContent;
            }
            set
            {
                this.itemContent = value;
            }
        }

        public string ItemResourceDirPath
        {
            get
            {
                return this.itemResourceDirPath;
            }
            set
            {
                this.itemResourceDirPath = value;
            }
        }
    }
}
